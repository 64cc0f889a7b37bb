/*
 * Lists custom report files as radio buttons in a panel and lets the user delete them.
 * AddCustomReports rebuilds the panel and then tries to keep the previous selection. Adding and
 * removing buttons is sent through IfInvokeRequired at Background dispatcher priority. Deleting
 * from a button's image removes it from the panel only when the report itself reports a successful
 * delete.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.RF.API.Core.Extensions;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.CustomReports
{
    /// <summary>
    /// Interaction logic for CustomReportsSelectionTree.xaml
    /// </summary>
    public partial class CustomReportsSelectionTree
    {
        public CustomReportsSelectionTree()
        {
            InitializeComponent();
        }

        public void AddCustomReports(IEnumerable<ICustomReport> customReportFiles)
        {
            // The panel is cleared first, so the list given here replaces all current entries. A
            // null list just leaves the panel empty.
            stPanlCustomReports.Children.Clear();
            if (customReportFiles != null)
                foreach (ICustomReport customReportFile in customReportFiles) AddCustomReport(customReportFile);
            ResetSelectedReport();
        }

        private void ResetSelectedReport()
        {
            // Keeps the previous selection by matching ReportName, case-sensitively, against the
            // new buttons. If nothing matches, it falls back to the first custom report button,
            // and then selects without the true flag.
            var currentSeletedReport = SelectedReport as CustomReportSelectionRadioButton;
            if (currentSeletedReport != null)
                SelectedReport =
                        stPanlCustomReports.Children.OfType<CustomReportSelectionRadioButton>()
                                .FirstOrDefault(
                                        r => r.CustomReportFileInfo.ReportName == currentSeletedReport.CustomReportFileInfo.ReportName);
            if (SelectedReport == null) SelectedReport = GetDefaultReport();
            if (SelectedReport != null) SelectedReport.Select(false);
        }

        protected override IReportSelectionRadioButton GetDefaultReport()
        {
            return this.GetFirstChildrenByType<CustomReportSelectionRadioButton>();
        }

        public void AddCustomReport(ICustomReport customReportInfo)
        {
            this.IfInvokeRequired(() =>
            {
                var customReport = new CustomReportSelectionRadioButton
                {
                        Content = customReportInfo.ReportName,
                        DataContext = customReportInfo,
                        CustomReportFileInfo = customReportInfo
                };
                // An as-cast, so a missing resource leaves the button without this style instead
                // of throwing.
                var radioButtonStyle = Resources["radioButtonStyle"] as System.Windows.Style;
                customReport.Style = radioButtonStyle;
                stPanlCustomReports.Children.Add(customReport);
            },
                    System.Windows.Threading.DispatcherPriority.Background);
        }

        public void RemoveCustomReport(ICustomReport customReportInfo)
        {
            this.IfInvokeRequired(() =>
            {
                // Names are compared after ToUpper, so removal ignores case, unlike the match in
                // ResetSelectedReport.
                if (stPanlCustomReports.Children.Count > 0)
                    foreach (var radioButton in stPanlCustomReports.Children.OfType<CustomReportSelectionRadioButton>())
                        if (radioButton.CustomReportFileInfo.ReportName.ToUpper() == customReportInfo.ReportName.ToUpper())
                        {
                            stPanlCustomReports.Children.Remove(radioButton);
                            // Stops after the first match. Removing from Children while the
                            // foreach keeps enumerating it would invalidate the enumeration.
                            break;
                        }
            },
                    System.Windows.Threading.DispatcherPriority.Background);
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var img = e.OriginalSource as System.Windows.Controls.Image;
            if (img != null)
            {
                // The delete image sits inside the button's template, so TemplatedParent leads
                // back to the radio button. Its DataContext is the ICustomReport set in
                // AddCustomReport.
                var customRadioButton = img.TemplatedParent as CustomReportSelectionRadioButton;
                if (customRadioButton != null && customRadioButton.DeleteCustomReport())
                    RemoveCustomReport(customRadioButton.DataContext as ICustomReport);
            }
        }
    }
}
