/*
 * Code-behind for the purchases report group. Once initialised at run time, it sets the
 * payables-summary-with-tax link caption from localised text and hides payment-related content for
 * ProductCode.AccRightBasics. Both the constructor and OnInitialized return early in design mode.
 */
using System;
using System.ComponentModel;
using System.Windows;

using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;

using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Resources.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.PurchasesGroup
{
    /// <summary>
    ///     Interaction logic for PurchasesGroupSelectionTree.xaml
    /// </summary>
    public partial class PurchasesGroupSelectionTree
    {
        public PurchasesGroupSelectionTree()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.InitializeComponent();
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            // This check is repeated here so that the localisation and product profile lookups
            // below never run inside a designer.
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            var reportName = VALNEVIK.Huxley.RF.Resources.Utilities.RFLocalisationUtil.GetRFLocalisedText("Report_PayablesSummaryWithTax_Name");

            // An empty or missing localised string leaves the caption defined in the markup in
            // place.
            if (!string.IsNullOrEmpty(reportName))
            {
                this.lnkPayablesSummaryWithTax.Content = reportName;
            }

            if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccRightBasics)
            {
                this.PaymentGroup.Visibility = Visibility.Collapsed;
                this.AccountRightBasicsNoVisibility = Visibility.Collapsed;
            }
        }
    }
}
