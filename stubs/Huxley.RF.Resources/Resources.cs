// Stand-in for the host's resource library: the product profile in use, localised texts and
// hover help, and the framework's message strings.
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.RF.Resources.Utilities
{
    public static class RFResourcesProductInfo
    {
        /// <summary>
        /// The product profile of the company file the factories were last built for.
        /// </summary>
        public static IProductProfile Current { get; set; }
    }

    /// <summary>
    /// Texts whose wording depends on the compliance region: "{Tax}" stands for the region's name
    /// of the sales tax.
    /// </summary>
    public static class RFLocalisationUtil
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>
        {
            { "Report_Selection_Window_GSTReportsTab_Text", "{Tax}" },
            { "Report_Selection_Window_TaxCodeReportsGroup_Text", "Tax Codes" },
            { "Report_Selection_Window_TaxCodeListReport_Link_Text", "Tax Code List" },
            { "Report_GST_Summary_Accrual", "{Tax} [Summary - Accrual]" },
            { "Report_GST_Summary_Cash", "{Tax} [Summary - Cash]" },
            { "Report_GST_Detail_Accrual", "{Tax} [Detail - Accrual]" },
            { "Report_GST_Detail_Cash", "{Tax} [Detail - Cash]" },
            { "Report_GST_Detail_Credit_Notes", "{Tax} [Credit Notes]" },
            { "Report_GST_Detail_Debit_Notes_And_Credit_Notes", "{Tax} [Debit Notes and Credit Notes]" },
            { "Report_GstPaidAdjustment_Name", "{Tax} Paid Adjustment" },
            { "Report_GstCollectedAdjustment_Name", "{Tax} Collected Adjustment" },
            { "Report_TaxCodeExceptions_Cash_Name", "Tax Code Exceptions [Cash]" },
            { "Report_TaxCodeExceptions_Invoice_Name", "Tax Code Exceptions [Invoice]" },
            { "Report_TaxInformationReconciliation_Summary_Name", "Tax Information Reconciliation [Summary]" },
            { "Report_TaxInformationReconciliation_Detail_Name", "Tax Information Reconciliation [Detail]" },
            { "Report_TaxAmountVariance_Name", "Tax Amount Variance" },
            { "Report_TransactionTaxCodes_Title", "Transaction Tax Codes" },
            { "Report_TaxCodeReconciliation_ReportName", "Tax Code Reconciliation" },
            { "Report_PayablesSummaryWithTax_Name", "Payables Summary with {Tax}" },
            { "Report_ReceivablesSummaryWithTax_Name", "Receivables Summary with {Tax}" }
        };

        /// <summary>
        /// Null for a key that has no text.
        /// </summary>
        public static string GetRFLocalisedText(string key)
        {
            string text;
            return Texts.TryGetValue(key, out text) ? text.Replace("{Tax}", TaxName) : null;
        }

        private static string TaxName
        {
            get
            {
                switch (RFResourcesProductInfo.Current?.ComplianceRegion)
                {
                    case ComplianceRegion.UK:
                    case ComplianceRegion.IRE:
                    case ComplianceRegion.SA:
                        return "VAT";
                    case ComplianceRegion.Japan:
                        return "Consumption Tax";
                    default:
                        return "GST";
                }
            }
        }
    }

    public class RibbonHoverHelp
    {
        public string Title { get; set; }

        public string Tooltip { get; set; }
    }

    public static class HoverHelpUtil
    {
        /// <summary>
        /// The hover help of a ribbon item is the localised text of its id's "_Title" and
        /// "_Tooltip" keys; null when the id has neither.
        /// </summary>
        public static RibbonHoverHelp GetRibbonHoverHelp(string group, string hoverHelpId)
        {
            var title = RFLocalisationUtil.GetRFLocalisedText(hoverHelpId + "_Title");
            var tooltip = RFLocalisationUtil.GetRFLocalisedText(hoverHelpId + "_Tooltip");
            return title == null && tooltip == null ? null : new RibbonHoverHelp { Title = title, Tooltip = tooltip };
        }
    }
}

namespace VALNEVIK.Huxley.RF.Resources.Languages
{
    public static class RFStrings
    {
        public const string Error = "Error";

        public const string Information = "Information";

        public const string NoExportDataMessage = "There is no data to export for the selected filters.";

        public const string Msg_CompanyInfo_PayeeNumber_Null = "Your payee number has not been entered. Would you like to enter it in your company information now?";
    }
}
