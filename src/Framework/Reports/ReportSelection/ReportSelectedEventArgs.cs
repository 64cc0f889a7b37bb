using System;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
	/// <summary>
	/// Used for ReportSelectedEventHandler.
	/// </summary>
	public class ReportSelectedEventArgs : EventArgs
	{
		/// <summary>
		/// Content defaults to null for callers that only have a type and a run flag.
		/// </summary>
		public ReportSelectedEventArgs(ReportTypes reportType, bool runReport)
			: this(reportType, runReport, content: null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReportSelectedEventArgs"/> class.
		/// </summary>
		/// <param name="reportType">
		/// The report Type.
		/// </param>
		/// <param name="runReport">
		/// The run Report.
		/// </param>
		/// <param name="content">
		/// A content</param>
		public ReportSelectedEventArgs(ReportTypes reportType, bool runReport, object content)
		{
			// All three values are set once here. The private setters keep the arguments fixed
			// after the event is raised.
			ReportType = reportType;
			RunReport = runReport;
			Content = content;
		}

		/// <summary>
		/// Report type of the selected report.
		/// </summary>
		public ReportTypes ReportType
		{
			get; private set;
		}

		/// <summary>
		/// Indicates if the report is to be auto run.
		/// </summary>
		public bool RunReport
		{
			get; private set;
		}

		/// <summary>
		/// Indicates what kind of content to be loaded on the screen
		/// </summary>
		public object Content
		{
			get; private set;
		}
	}
}
