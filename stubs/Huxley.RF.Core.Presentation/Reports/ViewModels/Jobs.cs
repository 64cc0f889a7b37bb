// Stand-ins for the host report library's jobs report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.Jobs;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Jobs
{
    public class JobActivityDetailViewModel : ReportWorkspaceViewModel
    {
        public JobActivityDetailViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobActivityDetailDataViewModel())
        {
        }
    }

    public class JobActivitySummaryViewModel : ReportWorkspaceViewModel
    {
        public JobActivitySummaryViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobActivitySummaryDataViewModel())
        {
        }
    }

    public class JobExceptionsCashWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobExceptionsCashWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobExceptionsCashDataViewModel())
        {
        }
    }

    public class JobExceptionsInvoiceWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobExceptionsInvoiceWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobExceptionsInvoiceDataViewModel())
        {
        }
    }

    public class JobListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobListDataViewModel())
        {
        }
    }

    public class JobReimbursableExpensesWorkSpaceViewModel : ReportWorkspaceViewModel
    {
        public JobReimbursableExpensesWorkSpaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobReimbursableExpensesDataViewModel())
        {
        }
    }

    public class JobSlipDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobSlipDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobSlipDetailDataViewModel())
        {
        }
    }

    public class JobSlipSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobSlipSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobSlipSummaryDataViewModel())
        {
        }
    }

    public class JobTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public JobTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new JobTransactionsDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.Jobs
{
    public class JobActivityDetailDataViewModel : ReportDataViewModel
    {
    }

    public class JobActivitySummaryDataViewModel : ReportDataViewModel
    {
    }

    public class JobExceptionsCashDataViewModel : ReportDataViewModel
    {
    }

    public class JobExceptionsInvoiceDataViewModel : ReportDataViewModel
    {
    }

    public class JobListDataViewModel : ReportDataViewModel
    {
    }

    public class JobReimbursableExpensesDataViewModel : ReportDataViewModel
    {
    }

    public class JobSlipDetailDataViewModel : ReportDataViewModel
    {
    }

    public class JobSlipSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class JobTransactionsDataViewModel : ReportDataViewModel
    {
    }
}
