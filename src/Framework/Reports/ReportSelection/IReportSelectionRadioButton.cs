/*
 * Contracts for report selection buttons, which select, optionally running the report, and take
 * focus; default ones also expose IsReportEnabled.
 */
namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
    public interface IDefaultReportSelectionRadioButton : IReportSelectionRadioButton
    {
        System.Windows.Visibility IsReportEnabled { get; }
    }
    public interface IReportSelectionRadioButton
    {
        void Select(bool runReport);
        void SetFocus();
    }
}
