// Stand-ins for the host report library's categories report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Categories;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Categories
{
    public class CategoriesActivityDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CategoriesActivityDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CategoriesActivityDetailDataViewModel())
        {
        }
    }

    public class CategoriesBalanceSheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CategoriesBalanceSheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CategoriesBalanceSheetDataViewModel())
        {
        }
    }

    public class CategoriesGeneralLedgerDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CategoriesGeneralLedgerDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CategoriesGeneralLedgerDetailDataViewModel())
        {
        }
    }

    public class CategoriesGeneralLedgerSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CategoriesGeneralLedgerSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CategoriesGeneralLedgerSummaryDataViewModel())
        {
        }
    }

    public class CategoriesProfitAndLossWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CategoriesProfitAndLossWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CategoriesProfitAndLossDataViewModel())
        {
        }
    }

    public class CategoryListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CategoryListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CategoryListDataViewModel())
        {
        }
    }

    public class CategoryTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CategoryTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CategoryTransactionsDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Categories
{
    public class CategoriesActivityDetailDataViewModel : ReportDataViewModel
    {
    }

    public class CategoriesBalanceSheetDataViewModel : ReportDataViewModel
    {
    }

    public class CategoriesGeneralLedgerDetailDataViewModel : ReportDataViewModel
    {
    }

    public class CategoriesGeneralLedgerSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class CategoriesProfitAndLossDataViewModel : ReportDataViewModel
    {
    }

    public class CategoryListDataViewModel : ReportDataViewModel
    {
    }

    public class CategoryTransactionsDataViewModel : ReportDataViewModel
    {
    }
}
