/*
 * Signature for events that report a custom report being selected.
 */
namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
    public delegate void CustomReportSelectedEventHandler(object sender, CustomReportSelectedEventArgs e);
}
