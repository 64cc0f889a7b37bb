// Stand-ins for the host report library's timebilling report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.TimeBilling;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.TimeBilling
{
    public class ActivityAnalyseSalesFYComparisonWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ActivityAnalyseSalesFYComparisonWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ActivityAnalyseSalesFYComparisonDataViewModel())
        {
        }
    }

    public class ActivityAnalyseSalesMultiPeriodWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ActivityAnalyseSalesMultiPeriodWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ActivityAnalyseSalesMultiPeriodDataViewModel())
        {
        }
    }

    public class ActivityAnalyseSalesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ActivityAnalyseSalesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ActivityAnalyseSalesDataViewModel())
        {
        }
    }

    public class ActivityLogDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ActivityLogDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ActivityLogDetailDataViewModel())
        {
        }
    }

    public class ActivityLogDiaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ActivityLogDiaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ActivityLogDiaryDataViewModel())
        {
        }
    }

    public class ActivitySaleDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ActivitySaleDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ActivitySaleDetailDataViewModel())
        {
        }
    }

    public class ActivitySlipDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ActivitySlipDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ActivitySlipDetailDataViewModel())
        {
        }
    }

    public class BankDepositSlipWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public BankDepositSlipWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new BankDepositSlipDataViewModel())
        {
        }
    }

    public class CustomerSlipDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerSlipDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerSlipDetailDataViewModel())
        {
        }
    }

    public class CustomerSlipSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CustomerSlipSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CustomerSlipSummaryDataViewModel())
        {
        }
    }

    public class EmployeeSlipDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeeSlipDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeeSlipDetailDataViewModel())
        {
        }
    }

    public class EmployeeSlipSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeeSlipSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeeSlipSummaryDataViewModel())
        {
        }
    }

    public class EmployeesActivityDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeesActivityDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeesActivityDetailDataViewModel())
        {
        }
    }

    public class EmployeesActivitySummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeesActivitySummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeesActivitySummaryDataViewModel())
        {
        }
    }

    public class OtherTimeBillingReportsActivitiesListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public OtherTimeBillingReportsActivitiesListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new OtherTimeBillingReportsActivitiesListDataViewModel())
        {
        }
    }

    public class OtherTimeBillingReportsUnprocessedActivitySlipsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public OtherTimeBillingReportsUnprocessedActivitySlipsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new OtherTimeBillingReportsUnprocessedActivitySlipsDataViewModel())
        {
        }
    }

    public class ProductivityHourlyDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProductivityHourlyDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProductivityHourlyDetailDataViewModel())
        {
        }
    }

    public class ProductivityHourlySummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProductivityHourlySummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProductivityHourlySummaryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.TimeBilling
{
    public class ActivityAnalyseSalesFYComparisonDataViewModel : ReportDataViewModel
    {
    }

    public class ActivityAnalyseSalesMultiPeriodDataViewModel : ReportDataViewModel
    {
    }

    public class ActivityAnalyseSalesDataViewModel : ReportDataViewModel
    {
    }

    public class ActivityLogDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ActivityLogDiaryDataViewModel : ReportDataViewModel
    {
    }

    public class ActivitySaleDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ActivitySlipDetailDataViewModel : ReportDataViewModel
    {
    }

    public class BankDepositSlipDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerSlipDetailDataViewModel : ReportDataViewModel
    {
    }

    public class CustomerSlipSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class EmployeeSlipDetailDataViewModel : ReportDataViewModel
    {
    }

    public class EmployeeSlipSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class EmployeesActivityDetailDataViewModel : ReportDataViewModel
    {
    }

    public class EmployeesActivitySummaryDataViewModel : ReportDataViewModel
    {
    }

    public class OtherTimeBillingReportsActivitiesListDataViewModel : ReportDataViewModel
    {
    }

    public class OtherTimeBillingReportsUnprocessedActivitySlipsDataViewModel : ReportDataViewModel
    {
    }

    public class ProductivityHourlyDetailDataViewModel : ReportDataViewModel
    {
    }

    public class ProductivityHourlySummaryDataViewModel : ReportDataViewModel
    {
    }
}
