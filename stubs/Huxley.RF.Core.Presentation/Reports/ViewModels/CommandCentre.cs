// Stand-ins for the host report library's command centre report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.CommandCentre;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels
{
    public class ToDoListExpiringDiscountsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListExpiringDiscountsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListExpiringDiscountsDataViewModel())
        {
        }
    }

    public class ToDoListOrdersWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListOrdersWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListOrdersDataViewModel())
        {
        }
    }

    public class ToDoListOverdueContactsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListOverdueContactsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListOverdueContactsDataViewModel())
        {
        }
    }

    public class ToDoListPayablesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListPayablesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListPayablesDataViewModel())
        {
        }
    }

    public class ToDoListReceivablesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListReceivablesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListReceivablesDataViewModel())
        {
        }
    }

    public class ToDoListRecurringBankingWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListRecurringBankingWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListRecurringBankingDataViewModel())
        {
        }
    }

    public class ToDoListRecurringSalesPurchasesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListRecurringSalesPurchasesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListRecurringSalesPurchasesDataViewModel())
        {
        }
    }

    public class ToDoListStockAlertWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ToDoListStockAlertWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ToDoListStockAlertDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.CommandCentre
{
    public class ToDoListExpiringDiscountsDataViewModel : ReportDataViewModel
    {
    }

    public class ToDoListOrdersDataViewModel : ReportDataViewModel
    {
    }

    public class ToDoListOverdueContactsDataViewModel : ReportDataViewModel
    {
    }

    public class ToDoListPayablesDataViewModel : ReportDataViewModel
    {
    }

    public class ToDoListReceivablesDataViewModel : ReportDataViewModel
    {
    }

    public class ToDoListRecurringBankingDataViewModel : ReportDataViewModel
    {
    }

    public class ToDoListRecurringSalesPurchasesDataViewModel : ReportDataViewModel
    {
    }

    public class ToDoListStockAlertDataViewModel : ReportDataViewModel
    {
    }
}
