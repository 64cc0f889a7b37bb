// Stand-in for the host's form template catalogue: the template types the framework names,
// with their category and sub-category.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace VALNEVIK.Huxley.RF.API.FormTemplates
{
    public enum FormCategories
    {
        None,
        Cheques,
        PayCheques,
        PaySlip,
        Receipts,
        RemittanceAdvice,
        SalesInvoices,
        Statement,
        PurchaseOrder,
        PurchasesTransactionForms,
        MailingLabels,
        POS,
        SystemFormats
    }

    public enum FormSubCategories
    {
        None,
        BankCheques,
        Invoices,
        CreditsAndReturns,
        WithPayment,
        Quotes,
        OrderEntry,
        SalesPacking,
        PurchasesPacking,
        TimeBilling,
        InvoiceItem,
        InvoiceService,
        InvoiceProfessionalIndustry,
        TimeBilling_Invoice,
        Label_Delivery_Item,
        Label_Delivery_Service,
        Label_Delivery_Professional,
        TimeBilling_Label,
        PackingSlipItem,
        PackingSlipService,
        PackingSlipProfessional,
        PurchaseOrderItem,
        PurchaseOrderService,
        PurchaseOrderProfessional,
        StatementInvoice,
        StatementActivity,
        Remittance,
        Remittance_Advice_Pay_Bills,
        Remittance_AdvicePaySpendMoney,
        Remittance_AdvicePaySpendMoneyCreditSaleRefund,
        AgedDebtorsOrBalances,
        Proposal,
        EFTConsent,
        DBF,
        AABasedCustomTransactionForms,
        Shipping21Labels,
        Shipping24Labels,
        Shipping64Labels,
        Shipping99Labels,
        Mailing14Labels
    }

    public enum FormTemplateType
    {
        None,
        AppPaymentRemittance,
        ContinuousCheque,
        ImportAssistPayment,
        InvoicePaymentAppendix,
        Item2UpShippingLabelInvoice,
        Item3UpShippingLabelInvoice,
        ItemMPoweredTaxExclusiveInvoice,
        ItemMPoweredTaxInclusiveInvoice,
        ItemMailingLabels2_x_7PerPageInvoice,
        ItemPlainPaperInvoice,
        ItemPlainPaperPackingSlipInvoice,
        ItemPlainPaperPurchaseOrder,
        ItemPrePrintedInvoice,
        ItemPrePrintedPackingSlipInvoice,
        ItemPrePrintedPurchaseOrder,
        ItemTaxInclusivePlainPaperInvoice,
        ItemTaxInclusivePlainPaperPackingSlipInvoice,
        ItemTaxInclusivePlainPaperPurchaseOrder,
        ItemTaxInclusivePrePrintedInvoice,
        ItemTaxInclusivePrePrintedPackingSlipInvoice,
        ItemTaxInclusivePrePrintedPurchaseOrder,
        LaserCheque,
        LaserCheque2009,
        LaserPayCheque2009,
        MPoweredStatementActivity,
        MPoweredStatementInvoice,
        Mailing2UpAvery1096Label,
        Mailing3UpAvery1093Label,
        MailingLabels2_x_7PerPage,
        NZGSTReturn,
        NZGSTReturnBeforeOctober2010,
        OrderSubOrder,
        POSubOrder,
        PaySlipSummary,
        PaymentSummaryETP,
        PaymentSummaryETPAmended,
        PaymentSummaryFBT,
        PaymentSummaryFBTAmended,
        PaymentSummaryINB,
        PaymentSummaryINBAmended,
        PaymentSummaryLH,
        PaymentSummaryLHAmended,
        PlainPaperStatementActivity,
        PlainPaperStatementInvoice,
        PlainpaperReceipt,
        PrePrintedReceipt,
        PrePrintedStatementActivity,
        PrePrintedStatementInvoice,
        Professional2UpShippingLabelInvoice,
        Professional3UpShippingLabelInvoice,
        ProfessionalMPoweredTaxExclusiveInvoice,
        ProfessionalMPoweredTaxInclusiveInvoice,
        ProfessionalMailingLabels2_x_7PerPageInvoice,
        ProfessionalPlainPaperInvoice,
        ProfessionalPlainPaperPackingSlipInvoice,
        ProfessionalPlainPaperPurchaseOrder,
        ProfessionalPrePrintedInvoice,
        ProfessionalPrePrintedPackingSlipInvoice,
        ProfessionalPrePrintedPurchaseOrder,
        ProfessionalTaxInclusivePlainPaperInvoice,
        ProfessionalTaxInclusivePlainPaperPackingSlipInvoice,
        ProfessionalTaxInclusivePlainPaperPurchaseOrder,
        ProfessionalTaxInclusivePrePrintedInvoice,
        ProfessionalTaxInclusivePrePrintedPackingSlipInvoice,
        ProfessionalTaxInclusivePrePrintedPurchaseOrder,
        PurchaseOrder,
        QuoteDouble,
        QuoteTotalProfitWithinAmount,
        RemittanceAdviceCreditRefunds,
        RemittanceAdvicePayBills,
        RemittanceAdviceSpendMoney,
        SalesOrder,
        SalesQuote,
        Service2UpShippingLabelInvoice,
        Service3UpShippingLabelInvoice,
        ServiceMPoweredTaxExclusiveInvoice,
        ServiceMPoweredTaxInclusiveInvoice,
        ServiceMailingLabels2_x_7PerPageInvoice,
        ServicePlainPaperInvoice,
        ServicePlainPaperPackingSlipInvoice,
        ServicePlainPaperPurchaseOrder,
        ServicePrePrintedInvoice,
        ServicePrePrintedPackingSlipInvoice,
        ServicePrePrintedPurchaseOrder,
        ServiceTaxInclusivePlainPaperInvoice,
        ServiceTaxInclusivePlainPaperPackingSlipInvoice,
        ServiceTaxInclusivePlainPaperPurchaseOrder,
        ServiceTaxInclusivePrePrintedInvoice,
        ServiceTaxInclusivePrePrintedPackingSlipInvoice,
        ServiceTaxInclusivePrePrintedPurchaseOrder,
        ShippingLabels2_x_4PerPage,
        SummarySalesQuote,
        TimeBilling2UpShippingLabelInvoice,
        TimeBilling3UpShippingLabelInvoice,
        TimeBillingMPoweredTaxExclusiveInvoice,
        TimeBillingMPoweredTaxInclusiveInvoice,
        TimeBillingMailingLabels2_x_7PerPageInvoice,
        TimeBillingPlainPaperInvoice,
        TimeBillingPrePrintedInvoice,
        TimeBillingTaxInclusivePlainPaperInvoice,
        TimeBillingTaxInclusivePrePrintedInvoice
    }

    public class FormTemplateInfo
    {
        public FormTemplateInfo(FormTemplateType formType, FormCategories category, FormSubCategories subCategory)
        {
            FormType = formType;
            Category = category;
            SubCategory = subCategory;
            FormTemplateDisplayName = Regex.Replace(formType.ToString(), "(?<=[a-z0-9])(?=[A-Z])", " ").Replace('_', ' ');
        }

        public FormTemplateType FormType { get; }

        public FormCategories Category { get; }

        public FormSubCategories SubCategory { get; }

        public string FormTemplateDisplayName { get; }

        /// <summary>
        /// The folders custom forms of the template are kept in.
        /// </summary>
        public string FormCategoryDirectoryName => Category.ToString();

        public string FormSubCategoryDirectoryName => SubCategory == FormSubCategories.None ? null : SubCategory.ToString();

        public bool IsMPSForm => FormType.ToString().Contains("MPowered");
    }

    public static class FormTypesUtil
    {
        private static readonly FormTemplateInfo[] Templates =
        {
            new FormTemplateInfo(FormTemplateType.AppPaymentRemittance, FormCategories.RemittanceAdvice, FormSubCategories.Remittance),
            new FormTemplateInfo(FormTemplateType.ContinuousCheque, FormCategories.Cheques, FormSubCategories.BankCheques),
            new FormTemplateInfo(FormTemplateType.ImportAssistPayment, FormCategories.None, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.InvoicePaymentAppendix, FormCategories.None, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.Item2UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Item),
            new FormTemplateInfo(FormTemplateType.Item3UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Item),
            new FormTemplateInfo(FormTemplateType.ItemMPoweredTaxExclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceItem),
            new FormTemplateInfo(FormTemplateType.ItemMPoweredTaxInclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceItem),
            new FormTemplateInfo(FormTemplateType.ItemMailingLabels2_x_7PerPageInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Item),
            new FormTemplateInfo(FormTemplateType.ItemPlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceItem),
            new FormTemplateInfo(FormTemplateType.ItemPlainPaperPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipItem),
            new FormTemplateInfo(FormTemplateType.ItemPlainPaperPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderItem),
            new FormTemplateInfo(FormTemplateType.ItemPrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceItem),
            new FormTemplateInfo(FormTemplateType.ItemPrePrintedPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipItem),
            new FormTemplateInfo(FormTemplateType.ItemPrePrintedPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderItem),
            new FormTemplateInfo(FormTemplateType.ItemTaxInclusivePlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceItem),
            new FormTemplateInfo(FormTemplateType.ItemTaxInclusivePlainPaperPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipItem),
            new FormTemplateInfo(FormTemplateType.ItemTaxInclusivePlainPaperPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderItem),
            new FormTemplateInfo(FormTemplateType.ItemTaxInclusivePrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceItem),
            new FormTemplateInfo(FormTemplateType.ItemTaxInclusivePrePrintedPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipItem),
            new FormTemplateInfo(FormTemplateType.ItemTaxInclusivePrePrintedPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderItem),
            new FormTemplateInfo(FormTemplateType.LaserCheque, FormCategories.Cheques, FormSubCategories.BankCheques),
            new FormTemplateInfo(FormTemplateType.LaserCheque2009, FormCategories.Cheques, FormSubCategories.BankCheques),
            new FormTemplateInfo(FormTemplateType.LaserPayCheque2009, FormCategories.Cheques, FormSubCategories.BankCheques),
            new FormTemplateInfo(FormTemplateType.MPoweredStatementActivity, FormCategories.Statement, FormSubCategories.StatementActivity),
            new FormTemplateInfo(FormTemplateType.MPoweredStatementInvoice, FormCategories.Statement, FormSubCategories.StatementInvoice),
            new FormTemplateInfo(FormTemplateType.Mailing2UpAvery1096Label, FormCategories.MailingLabels, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.Mailing3UpAvery1093Label, FormCategories.MailingLabels, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.MailingLabels2_x_7PerPage, FormCategories.MailingLabels, FormSubCategories.Mailing14Labels),
            new FormTemplateInfo(FormTemplateType.NZGSTReturn, FormCategories.None, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.NZGSTReturnBeforeOctober2010, FormCategories.None, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.OrderSubOrder, FormCategories.SystemFormats, FormSubCategories.OrderEntry),
            new FormTemplateInfo(FormTemplateType.POSubOrder, FormCategories.PurchasesTransactionForms, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaySlipSummary, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryETP, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryETPAmended, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryFBT, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryFBTAmended, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryINB, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryINBAmended, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryLH, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PaymentSummaryLHAmended, FormCategories.PaySlip, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PlainPaperStatementActivity, FormCategories.Statement, FormSubCategories.StatementActivity),
            new FormTemplateInfo(FormTemplateType.PlainPaperStatementInvoice, FormCategories.Statement, FormSubCategories.StatementInvoice),
            new FormTemplateInfo(FormTemplateType.PlainpaperReceipt, FormCategories.Receipts, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PrePrintedReceipt, FormCategories.Receipts, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.PrePrintedStatementActivity, FormCategories.Statement, FormSubCategories.StatementActivity),
            new FormTemplateInfo(FormTemplateType.PrePrintedStatementInvoice, FormCategories.Statement, FormSubCategories.StatementInvoice),
            new FormTemplateInfo(FormTemplateType.Professional2UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Professional),
            new FormTemplateInfo(FormTemplateType.Professional3UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Professional),
            new FormTemplateInfo(FormTemplateType.ProfessionalMPoweredTaxExclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceProfessionalIndustry),
            new FormTemplateInfo(FormTemplateType.ProfessionalMPoweredTaxInclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceProfessionalIndustry),
            new FormTemplateInfo(FormTemplateType.ProfessionalMailingLabels2_x_7PerPageInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Professional),
            new FormTemplateInfo(FormTemplateType.ProfessionalPlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceProfessionalIndustry),
            new FormTemplateInfo(FormTemplateType.ProfessionalPlainPaperPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipProfessional),
            new FormTemplateInfo(FormTemplateType.ProfessionalPlainPaperPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderProfessional),
            new FormTemplateInfo(FormTemplateType.ProfessionalPrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceProfessionalIndustry),
            new FormTemplateInfo(FormTemplateType.ProfessionalPrePrintedPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipProfessional),
            new FormTemplateInfo(FormTemplateType.ProfessionalPrePrintedPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderProfessional),
            new FormTemplateInfo(FormTemplateType.ProfessionalTaxInclusivePlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceProfessionalIndustry),
            new FormTemplateInfo(FormTemplateType.ProfessionalTaxInclusivePlainPaperPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipProfessional),
            new FormTemplateInfo(FormTemplateType.ProfessionalTaxInclusivePlainPaperPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderProfessional),
            new FormTemplateInfo(FormTemplateType.ProfessionalTaxInclusivePrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceProfessionalIndustry),
            new FormTemplateInfo(FormTemplateType.ProfessionalTaxInclusivePrePrintedPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipProfessional),
            new FormTemplateInfo(FormTemplateType.ProfessionalTaxInclusivePrePrintedPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderProfessional),
            new FormTemplateInfo(FormTemplateType.PurchaseOrder, FormCategories.PurchasesTransactionForms, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.QuoteDouble, FormCategories.SystemFormats, FormSubCategories.Quotes),
            new FormTemplateInfo(FormTemplateType.QuoteTotalProfitWithinAmount, FormCategories.SystemFormats, FormSubCategories.Quotes),
            new FormTemplateInfo(FormTemplateType.RemittanceAdviceCreditRefunds, FormCategories.RemittanceAdvice, FormSubCategories.Remittance_AdvicePaySpendMoneyCreditSaleRefund),
            new FormTemplateInfo(FormTemplateType.RemittanceAdvicePayBills, FormCategories.RemittanceAdvice, FormSubCategories.Remittance_Advice_Pay_Bills),
            new FormTemplateInfo(FormTemplateType.RemittanceAdviceSpendMoney, FormCategories.RemittanceAdvice, FormSubCategories.Remittance_AdvicePaySpendMoney),
            new FormTemplateInfo(FormTemplateType.SalesOrder, FormCategories.SystemFormats, FormSubCategories.OrderEntry),
            new FormTemplateInfo(FormTemplateType.SalesQuote, FormCategories.SystemFormats, FormSubCategories.Quotes),
            new FormTemplateInfo(FormTemplateType.Service2UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Service),
            new FormTemplateInfo(FormTemplateType.Service3UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Service),
            new FormTemplateInfo(FormTemplateType.ServiceMPoweredTaxExclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceService),
            new FormTemplateInfo(FormTemplateType.ServiceMPoweredTaxInclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceService),
            new FormTemplateInfo(FormTemplateType.ServiceMailingLabels2_x_7PerPageInvoice, FormCategories.SalesInvoices, FormSubCategories.Label_Delivery_Service),
            new FormTemplateInfo(FormTemplateType.ServicePlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceService),
            new FormTemplateInfo(FormTemplateType.ServicePlainPaperPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipService),
            new FormTemplateInfo(FormTemplateType.ServicePlainPaperPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderService),
            new FormTemplateInfo(FormTemplateType.ServicePrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceService),
            new FormTemplateInfo(FormTemplateType.ServicePrePrintedPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipService),
            new FormTemplateInfo(FormTemplateType.ServicePrePrintedPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderService),
            new FormTemplateInfo(FormTemplateType.ServiceTaxInclusivePlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceService),
            new FormTemplateInfo(FormTemplateType.ServiceTaxInclusivePlainPaperPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipService),
            new FormTemplateInfo(FormTemplateType.ServiceTaxInclusivePlainPaperPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderService),
            new FormTemplateInfo(FormTemplateType.ServiceTaxInclusivePrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.InvoiceService),
            new FormTemplateInfo(FormTemplateType.ServiceTaxInclusivePrePrintedPackingSlipInvoice, FormCategories.SalesInvoices, FormSubCategories.PackingSlipService),
            new FormTemplateInfo(FormTemplateType.ServiceTaxInclusivePrePrintedPurchaseOrder, FormCategories.PurchaseOrder, FormSubCategories.PurchaseOrderService),
            new FormTemplateInfo(FormTemplateType.ShippingLabels2_x_4PerPage, FormCategories.MailingLabels, FormSubCategories.None),
            new FormTemplateInfo(FormTemplateType.SummarySalesQuote, FormCategories.SystemFormats, FormSubCategories.Quotes),
            new FormTemplateInfo(FormTemplateType.TimeBilling2UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Label),
            new FormTemplateInfo(FormTemplateType.TimeBilling3UpShippingLabelInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Label),
            new FormTemplateInfo(FormTemplateType.TimeBillingMPoweredTaxExclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Invoice),
            new FormTemplateInfo(FormTemplateType.TimeBillingMPoweredTaxInclusiveInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Invoice),
            new FormTemplateInfo(FormTemplateType.TimeBillingMailingLabels2_x_7PerPageInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Label),
            new FormTemplateInfo(FormTemplateType.TimeBillingPlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Invoice),
            new FormTemplateInfo(FormTemplateType.TimeBillingPrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Invoice),
            new FormTemplateInfo(FormTemplateType.TimeBillingTaxInclusivePlainPaperInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Invoice),
            new FormTemplateInfo(FormTemplateType.TimeBillingTaxInclusivePrePrintedInvoice, FormCategories.SalesInvoices, FormSubCategories.TimeBilling_Invoice)
        };

        public static IEnumerable<FormTemplateInfo> GetAllFormTemplateInfo()
        {
            return Templates;
        }

        public static IEnumerable<FormTemplateInfo> GetFormTemplateInfos(Func<FormTemplateInfo, bool> predicate)
        {
            return Templates.Where(predicate);
        }

        public static FormTemplateInfo GetFormTemplateInfo(FormTemplateType formType)
        {
            return Templates.FirstOrDefault(t => t.FormType == formType);
        }
    }
}
