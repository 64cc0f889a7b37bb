// Stand-ins for the host report library's banking report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Banking;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Banking
{
    public class BankRegisterWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public BankRegisterWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new BankRegisterDataViewModel())
        {
        }
    }

    public class ReconciliationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReconciliationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReconciliationDataViewModel())
        {
        }
    }

    public class RecurringSalesPurchasesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public RecurringSalesPurchasesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new RecurringSalesPurchasesDataViewModel())
        {
        }
    }

    public class RecurringTransactionsByTypeWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public RecurringTransactionsByTypeWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new RecurringTransactionsByTypeDataViewModel())
        {
        }
    }

    public class RecurringTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public RecurringTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new RecurringTransactionsDataViewModel())
        {
        }
    }

    public class UndepositedFundsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public UndepositedFundsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new UndepositedFundsDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Banking
{
    public class BankRegisterDataViewModel : ReportDataViewModel
    {
    }

    public class ReconciliationDataViewModel : ReportDataViewModel
    {
    }

    public class RecurringSalesPurchasesDataViewModel : ReportDataViewModel
    {
    }

    public class RecurringTransactionsByTypeDataViewModel : ReportDataViewModel
    {
    }

    public class RecurringTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class UndepositedFundsDataViewModel : ReportDataViewModel
    {
    }
}
