// Stand-ins for the host report library's sales report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Sales;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Sales
{
    public class CustomerAnalyseSalesFYComparisonWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerAnalyseSalesFYComparisonWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerAnalyseSalesFYComparisonDataViewModel())
        {
        }
    }

    public class CustomerAnalyseSalesMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerAnalyseSalesMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerAnalyseSalesMultiPeriodDataViewModel())
        {
        }
    }

    public class CustomerAnalyseSalesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerAnalyseSalesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerAnalyseSalesDataViewModel())
        {
        }
    }

    public class CustomerLedgerWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerLedgerWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerLedgerDataViewModel())
        {
        }
    }

    public class CustomerPaymentClosedInvoicesMulticurrencyWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerPaymentClosedInvoicesMulticurrencyWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerPaymentClosedInvoicesMulticurrencyDataViewModel())
        {
        }
    }

    public class CustomerPaymentClosedInvoicesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerPaymentClosedInvoicesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerPaymentClosedInvoicesDataViewModel())
        {
        }
    }

    public class CustomerReimbursableExpensesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerReimbursableExpensesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerReimbursableExpensesDataViewModel())
        {
        }
    }

    public class CustomerSaleDetailMulticurrencyWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerSaleDetailMulticurrencyWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerSaleDetailMulticurrencyDataViewModel())
        {
        }
    }

    public class CustomerSaleDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerSaleDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerSaleDetailDataViewModel())
        {
        }
    }

    public class CustomerSaleSummaryMultiCurrencyWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerSaleSummaryMultiCurrencyWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerSaleSummaryMultiCurrencyDataViewModel())
        {
        }
    }

    public class CustomerSaleSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerSaleSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerSaleSummaryDataViewModel())
        {
        }
    }

    public class ReceivablesAgeingDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReceivablesAgeingDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReceivablesAgeingDetailDataViewModel())
        {
        }
    }

    public class ReceivablesAgeingSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReceivablesAgeingSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReceivablesAgeingSummaryDataViewModel())
        {
        }
    }

    public class ReceivablesReconciliationDetailMulticurrencyWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReceivablesReconciliationDetailMulticurrencyWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReceivablesReconciliationDetailMulticurrencyDataViewModel())
        {
        }
    }

    public class ReceivablesReconciliationDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReceivablesReconciliationDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReceivablesReconciliationDetailDataViewModel())
        {
        }
    }

    public class ReceivablesReconciliationSummaryMulticurrencyWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReceivablesReconciliationSummaryMulticurrencyWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReceivablesReconciliationSummaryMulticurrencyDataViewModel())
        {
        }
    }

    public class ReceivablesReconciliationSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReceivablesReconciliationSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReceivablesReconciliationSummaryDataViewModel())
        {
        }
    }

    public class ReceivablesSummaryWithTaxWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReceivablesSummaryWithTaxWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReceivablesSummaryWithTaxDataViewModel())
        {
        }
    }

    public class SalesCustomerPaymentWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesCustomerPaymentWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesCustomerPaymentDataViewModel())
        {
        }
    }

    public class SalesHistoryCustomerWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesHistoryCustomerWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesHistoryCustomerDataViewModel())
        {
        }
    }

    public class SalesHistorySalesPersonWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesHistorySalesPersonWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesHistorySalesPersonDataViewModel())
        {
        }
    }

    public class SalesInvoiceTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesInvoiceTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesInvoiceTransactionsDataViewModel())
        {
        }
    }

    public class SalesOnlineInvoicePaymentWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesOnlineInvoicePaymentWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesOnlineInvoicePaymentDataViewModel())
        {
        }
    }

    public class SalesPersonAnalyseSalesFYComparisonWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesPersonAnalyseSalesFYComparisonWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesPersonAnalyseSalesFYComparisonDataViewModel())
        {
        }
    }

    public class SalesPersonAnalyseSalesMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesPersonAnalyseSalesMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesPersonAnalyseSalesMultiPeriodDataViewModel())
        {
        }
    }

    public class SalesPersonAnalyseSalesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesPersonAnalyseSalesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesPersonAnalyseSalesDataViewModel())
        {
        }
    }

    public class SalesPersonSaleDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesPersonSaleDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesPersonSaleDetailDataViewModel())
        {
        }
    }

    public class SalesPersonSaleSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesPersonSaleSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesPersonSaleSummaryDataViewModel())
        {
        }
    }

    public class SalesRegisterDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SalesRegisterDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SalesRegisterDetailDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Sales
{
    public class CustomerAnalyseSalesFYComparisonDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerAnalyseSalesMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerAnalyseSalesDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerLedgerDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerPaymentClosedInvoicesMulticurrencyDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerPaymentClosedInvoicesDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerReimbursableExpensesDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerSaleDetailMulticurrencyDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerSaleDetailDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerSaleSummaryMultiCurrencyDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerSaleSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class ReceivablesAgeingDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ReceivablesAgeingSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class ReceivablesReconciliationDetailMulticurrencyDataViewModel : ReportDataViewModel
    {
    }

    public class ReceivablesReconciliationDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ReceivablesReconciliationSummaryMulticurrencyDataViewModel : ReportDataViewModel
    {
    }

    public class ReceivablesReconciliationSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class ReceivablesSummaryWithTaxDataViewModel : ReportDataViewModel
    {
    }

    public class SalesCustomerPaymentDataViewModel : ReportDataViewModel
    {
    }

    public class SalesHistoryCustomerDataViewModel : ReportDataViewModel
    {
    }

    public class SalesHistorySalesPersonDataViewModel : ReportDataViewModel
    {
    }

    public class SalesInvoiceTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class SalesOnlineInvoicePaymentDataViewModel : ReportDataViewModel
    {
    }

    public class SalesPersonAnalyseSalesFYComparisonDataViewModel : ReportDataViewModel
    {
    }

    public class SalesPersonAnalyseSalesMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class SalesPersonAnalyseSalesDataViewModel : ReportDataViewModel
    {
    }

    public class SalesPersonSaleDetailDataViewModel : ReportDataViewModel
    {
    }

    public class SalesPersonSaleSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class SalesRegisterDetailDataViewModel : ReportDataViewModel
    {
    }
}
