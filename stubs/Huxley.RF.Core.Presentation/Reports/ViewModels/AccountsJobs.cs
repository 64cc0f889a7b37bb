// Stand-ins for the host report library's accounts jobs report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.Jobs;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts.Jobs
{
    public class JobBudgetAnalysisWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobBudgetAnalysisWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobBudgetAnalysisDataViewModel())
        {
        }
    }

    public class JobProfitAndLossWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobProfitAndLossWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobProfitAndLossDataViewModel())
        {
        }
    }

    public class JobsBudgetHistoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobsBudgetHistoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobsBudgetHistoryDataViewModel())
        {
        }
    }

    public class JobsHistoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobsHistoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobsHistoryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.Jobs
{
    public class JobBudgetAnalysisDataViewModel : ReportDataViewModel
    {
    }

    public class JobProfitAndLossDataViewModel : ReportDataViewModel
    {
    }

    public class JobsBudgetHistoryDataViewModel : ReportDataViewModel
    {
    }

    public class JobsHistoryDataViewModel : ReportDataViewModel
    {
    }
}
