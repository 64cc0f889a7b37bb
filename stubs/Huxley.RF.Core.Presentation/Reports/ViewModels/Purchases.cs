// Stand-ins for the host report library's purchases report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Purchases;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Purchases
{
    public class PurchaseBillTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PurchaseBillTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PurchaseBillTransactionsDataViewModel())
        {
        }
    }

    public class PurchaseHistoryBySupplierWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PurchaseHistoryBySupplierWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PurchaseHistoryBySupplierDataViewModel())
        {
        }
    }

    public class PurchaseRegisterDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PurchaseRegisterDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PurchaseRegisterDetailDataViewModel())
        {
        }
    }

    public class PurchaseRegisterOpenItemReceiptsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PurchaseRegisterOpenItemReceiptsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PurchaseRegisterOpenItemReceiptsDataViewModel())
        {
        }
    }

    public class SupplierAnalysePurchasesFYComparisonWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierAnalysePurchasesFYComparisonWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierAnalysePurchasesFYComparisonDataViewModel())
        {
        }
    }

    public class SupplierAnalysePurchasesMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierAnalysePurchasesMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierAnalysePurchasesMultiPeriodDataViewModel())
        {
        }
    }

    public class SupplierAnalysePurchasesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierAnalysePurchasesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierAnalysePurchasesDataViewModel())
        {
        }
    }

    public class SupplierLedgerWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierLedgerWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierLedgerDataViewModel())
        {
        }
    }

    public class SupplierPaymentHistoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierPaymentHistoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierPaymentHistoryDataViewModel())
        {
        }
    }

    public class SupplierPaymentsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierPaymentsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierPaymentsDataViewModel())
        {
        }
    }

    public class SupplierPurchaseDetailMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierPurchaseDetailMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierPurchaseDetailMultiPeriodDataViewModel())
        {
        }
    }

    public class SupplierPurchaseDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierPurchaseDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierPurchaseDetailDataViewModel())
        {
        }
    }

    public class SupplierPurchaseSummaryMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierPurchaseSummaryMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierPurchaseSummaryMultiPeriodDataViewModel())
        {
        }
    }

    public class SupplierPurchaseSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SupplierPurchaseSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SupplierPurchaseSummaryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Purchases
{
    public class PurchaseBillTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class PurchaseHistoryBySupplierDataViewModel : ReportDataViewModel
    {
    }

    public class PurchaseRegisterDetailDataViewModel : ReportDataViewModel
    {
    }

    public class PurchaseRegisterOpenItemReceiptsDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierAnalysePurchasesFYComparisonDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierAnalysePurchasesMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierAnalysePurchasesDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierLedgerDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierPaymentHistoryDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierPaymentsDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierPurchaseDetailMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierPurchaseDetailDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierPurchaseSummaryMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class SupplierPurchaseSummaryDataViewModel : ReportDataViewModel
    {
    }
}
