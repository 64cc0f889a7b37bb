// Stand-ins for the host report library's inventory report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Inventory;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Inventory
{
    public class AnalyseInventoryDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AnalyseInventoryDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AnalyseInventoryDetailDataViewModel())
        {
        }
    }

    public class AnalyseInventorySummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AnalyseInventorySummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AnalyseInventorySummaryDataViewModel())
        {
        }
    }

    public class AutoBuildItemWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AutoBuildItemWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AutoBuildItemDataViewModel())
        {
        }
    }

    public class InventoryCountSheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public InventoryCountSheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new InventoryCountSheetDataViewModel())
        {
        }
    }

    public class InventoryValueReconciliationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public InventoryValueReconciliationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new InventoryValueReconciliationDataViewModel())
        {
        }
    }

    public class PriceAnalysisWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PriceAnalysisWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PriceAnalysisDataViewModel())
        {
        }
    }

    public class PriceListDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PriceListDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PriceListDetailDataViewModel())
        {
        }
    }

    public class PriceListSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PriceListSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PriceListSummaryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Inventory
{
    public class AnalyseInventoryDetailDataViewModel : ReportDataViewModel
    {
    }

    public class AnalyseInventorySummaryDataViewModel : ReportDataViewModel
    {
    }

    public class AutoBuildItemDataViewModel : ReportDataViewModel
    {
    }

    public class InventoryCountSheetDataViewModel : ReportDataViewModel
    {
    }

    public class InventoryValueReconciliationDataViewModel : ReportDataViewModel
    {
    }

    public class PriceAnalysisDataViewModel : ReportDataViewModel
    {
    }

    public class PriceListDetailDataViewModel : ReportDataViewModel
    {
    }

    public class PriceListSummaryDataViewModel : ReportDataViewModel
    {
    }
}
