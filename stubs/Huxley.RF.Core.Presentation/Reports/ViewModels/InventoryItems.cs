// Stand-ins for the host report library's inventory items report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Inventory.Items;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Inventory.Items
{
    public class ItemAnalysePurchasesMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemAnalysePurchasesMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemAnalysePurchasesMultiPeriodDataViewModel())
        {
        }
    }

    public class ItemAnalyseSalesFYComparisonWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemAnalyseSalesFYComparisonWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemAnalyseSalesFYComparisonDataViewModel())
        {
        }
    }

    public class ItemAnalyseSalesMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemAnalyseSalesMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemAnalyseSalesMultiPeriodDataViewModel())
        {
        }
    }

    public class ItemAnalyseSalesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemAnalyseSalesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemAnalyseSalesDataViewModel())
        {
        }
    }

    public class ItemPurchaseDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemPurchaseDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemPurchaseDetailDataViewModel())
        {
        }
    }

    public class ItemPurchaseSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemPurchaseSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemPurchaseSummaryDataViewModel())
        {
        }
    }

    public class ItemSaleDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemSaleDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemSaleDetailDataViewModel())
        {
        }
    }

    public class ItemSaleSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemSaleSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemSaleSummaryDataViewModel())
        {
        }
    }

    public class ItemTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemTransactionsDataViewModel())
        {
        }
    }

    public class ItemsListSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemsListSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemsListSummaryDataViewModel())
        {
        }
    }

    public class ItemsRegisterDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemsRegisterDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemsRegisterDetailDataViewModel())
        {
        }
    }

    public class ItemsRegisterSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemsRegisterSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemsRegisterSummaryDataViewModel())
        {
        }
    }

    public class ItemsSalesHistoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ItemsSalesHistoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ItemsSalesHistoryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Inventory.Items
{
    public class ItemAnalysePurchasesMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class ItemAnalyseSalesFYComparisonDataViewModel : ReportDataViewModel
    {
    }

    public class ItemAnalyseSalesMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class ItemAnalyseSalesDataViewModel : ReportDataViewModel
    {
    }

    public class ItemPurchaseDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ItemPurchaseSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class ItemSaleDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ItemSaleSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class ItemTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class ItemsListSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class ItemsRegisterDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ItemsRegisterSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class ItemsSalesHistoryDataViewModel : ReportDataViewModel
    {
    }
}
