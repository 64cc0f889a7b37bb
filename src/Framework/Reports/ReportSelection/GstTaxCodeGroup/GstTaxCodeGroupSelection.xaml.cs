/*
 * Code-behind for the tax-code report group that sets visibility flags and link captions from the
 * current product profile. The constructor sets AccountRightBasicsNoVisibility and NZVisibility to
 * Visible before InitializeComponent. OnInitialized then collapses the first for
 * ProductCode.AccRightBasics and the second for any compliance region other than NewZealand, and
 * finally calls SetGSTTaxNames to fill the group header and link texts from localised resources.
 * Both steps read RFDataViewModelFactory.ProductProfile, so the profile must be available by the
 * time the control initialises.
 */
using System;
using System.Windows;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Resources.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.GstTaxCodeGroup
{
    /// <summary>
    ///     Interaction logic for GstTaxCodeGroupSelectionTree.xaml
    /// </summary>
    public partial class GstTaxCodeGroupSelection
    {
        public Visibility NZVisibility { get; private set; }

        public GstTaxCodeGroupSelection()
        {
            // Both flags start as Visible, so the controls they govern show by default;
            // OnInitialized only ever collapses them.
            this.AccountRightBasicsNoVisibility = Visibility.Visible;
            this.NZVisibility = Visibility.Visible;

            this.InitializeComponent();
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);

            // The product and region checks are independent: for example, an AccRightBasics
            // profile in the NewZealand region collapses only AccountRightBasicsNoVisibility and
            // leaves NZVisibility visible.
            if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccRightBasics)
            {
                this.AccountRightBasicsNoVisibility = Visibility.Collapsed;
            }

            if (RFDataViewModelFactory.ProductProfile.ComplianceRegion != ComplianceRegion.NewZealand)
            {
                this.NZVisibility = Visibility.Collapsed;
            }

            this.SetGSTTaxNames();
        }

        private void SetGSTTaxNames()
        {
            var groupName = RFLocalisationUtil.GetRFLocalisedText("Report_Selection_Window_TaxCodeReportsGroup_Text");

            // The header and the tax code list link keep their markup text when the localised
            // lookup yields null or empty; the links further down are overwritten unconditionally.
            if (!string.IsNullOrEmpty(groupName))
            {
                this.grpTaxCodeReports.Header = groupName;
            }

            var reportName = RFLocalisationUtil.GetRFLocalisedText("Report_Selection_Window_TaxCodeListReport_Link_Text");
            if (!string.IsNullOrEmpty(reportName))
            {
                this.lnkTaxCodeList.Content = reportName;
            }

            this.lnkGstSummaryAccrual.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GST_Summary_Accrual");
            this.lnkGstSummaryCash.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GST_Summary_Cash");
            this.lnkGstDetailAccrual.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GST_Detail_Accrual");
            this.lnkGstDetailCash.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GST_Detail_Cash");
            this.lnkTaxCodeExceptionsCash.Content = RFLocalisationUtil.GetRFLocalisedText("Report_TaxCodeExceptions_Cash_Name");
            this.lnkTaxCodeExceptionsInvoice.Content = RFLocalisationUtil.GetRFLocalisedText("Report_TaxCodeExceptions_Invoice_Name");
            this.lnkInformationReconciliationSummary.Content = RFLocalisationUtil.GetRFLocalisedText("Report_TaxInformationReconciliation_Summary_Name");
            this.lnkInformationReconciliationDetail.Content = RFLocalisationUtil.GetRFLocalisedText("Report_TaxInformationReconciliation_Detail_Name");
            this.lnkTaxAmountVariance.Content = RFLocalisationUtil.GetRFLocalisedText("Report_TaxAmountVariance_Name");
            this.lnkTransactionTaxCodes.Content = RFLocalisationUtil.GetRFLocalisedText("Report_TransactionTaxCodes_Title");
            this.lnkGstPaidAdjustment.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GstPaidAdjustment_Name");
            this.lnkGstCollectedAdjustment.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GstCollectedAdjustment_Name");

            // The same link gets a different localisation key depending on the product:
            // AccRightBasics uses the credit-notes-only caption, while every other product uses
            // the debit and credit notes caption.
            if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccRightBasics)
            {
                this.lnkGstDetailsDebitNotesAndCreditNotes.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GST_Detail_Credit_Notes");
            }
            else
            {
                this.lnkGstDetailsDebitNotesAndCreditNotes.Content = RFLocalisationUtil.GetRFLocalisedText("Report_GST_Detail_Debit_Notes_And_Credit_Notes");
            }
        }
    }
}
