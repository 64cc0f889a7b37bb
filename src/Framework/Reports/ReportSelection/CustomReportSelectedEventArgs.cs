using VALNEVIK.Huxley.API.Entities;
using System;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
	/// <summary>
	/// Used for <see cref="CustomReportSelectedEventHandler"/>.
	/// </summary>
	public class CustomReportSelectedEventArgs : EventArgs
	{
		/// <summary>
		/// Hold the <paramref name="customReportFile"/> and <paramref name="runReport"/>.
		/// </summary>
		/// <param name="customReportFile">Custom report file object with file information</param>
		/// <param name="runReport">Whether to run report</param>
		public CustomReportSelectedEventArgs(ICustomReport customReportFile, bool runReport)
		{
			// Neither argument is checked, so a null report passes straight through to the
			// handlers.
			CustomReportFileInfo = customReportFile;
			RunReport = runReport;
		}

		/// <summary>
		/// Custom Report file infomation.
		/// </summary>
		public ICustomReport CustomReportFileInfo
		{
			get;
			private set;
		}

		/// <summary>
		/// If report to be run or not.
		/// </summary>
		public bool RunReport
		{
			get;
			private set;
		}
	}
}
