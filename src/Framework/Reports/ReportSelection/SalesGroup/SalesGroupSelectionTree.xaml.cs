/*
 * Code-behind for the sales report group that swaps two visibility flags according to the product
 * code and sets the receivables-summary-with-tax caption from localised text. The constructor sets
 * the default pair before InitializeComponent, and OnInitialized flips it for
 * ProductCode.AccRightBasics.
 */
using System.Windows;

using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.SalesGroup
{
    /// <summary>
    ///     Interaction logic for SalesGroupSelectionTree.xaml
    /// </summary>
    public partial class SalesGroupSelectionTree
    {
        public SalesGroupSelectionTree()
        {
            // The two flags are kept opposite: No is visible and Yes is collapsed by default, and
            // the pair is reversed for AccRightBasics.
            this.AccountRightBasicsNoVisibility = Visibility.Visible;
            this.AccountRightBasicsYesVisibility = Visibility.Collapsed;
            this.InitializeComponent();
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            var reportName = VALNEVIK.Huxley.RF.Resources.Utilities.RFLocalisationUtil.GetRFLocalisedText("Report_ReceivablesSummaryWithTax_Name");

            if (!string.IsNullOrEmpty(reportName))
            {
                this.lnkReceivablesSummaryWithTax.Content = reportName;
            }

            if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccRightBasics)
            {
                this.AccountRightBasicsNoVisibility = Visibility.Collapsed;
                this.AccountRightBasicsYesVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// This is set only inside this class, in the constructor and in OnInitialized.
        /// </summary>
        public Visibility AccountRightBasicsYesVisibility { get; private set; }
    }
}
