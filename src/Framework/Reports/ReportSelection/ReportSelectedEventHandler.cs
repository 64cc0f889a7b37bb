/*
 * Signature for events that report a report being selected.
 */
namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
	public delegate void ReportSelectedEventHandler(object sender, ReportSelectedEventArgs e);
}
