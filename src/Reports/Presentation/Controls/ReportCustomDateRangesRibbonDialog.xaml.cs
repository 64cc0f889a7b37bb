/*
 * Code-behind for a ribbon dialog window whose content is defined in its XAML. The only logic here
 * closes the window when Cancel is clicked.
 */
using System.Windows;
using VALNEVIK.Huxley.RF.API.Core.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base;

namespace VALNEVIK.Huxley.RF.Reports.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for ReportCustomDateRangesRibbonDialog.xaml
    /// </summary>
    public partial class ReportCustomDateRangesRibbonDialog : RFRibbonDialogWindow
    {
        /// <summary>
        /// Lets the dialog be created without a command service, in which case null is passed to
        /// the base window.
        /// </summary>
        public ReportCustomDateRangesRibbonDialog() : this(null) { }

        public ReportCustomDateRangesRibbonDialog(IRFCommandService cmdService) : base(cmdService)
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
