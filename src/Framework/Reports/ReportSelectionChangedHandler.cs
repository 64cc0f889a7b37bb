/*
 * Signature for events raised when the report selection changes.
 */
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    public delegate void ReportSelectionChangedHandler(object sender, ReportSelectionChangedEventArgs e);
}
