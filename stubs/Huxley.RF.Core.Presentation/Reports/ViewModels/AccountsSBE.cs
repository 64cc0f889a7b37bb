// Stand-ins for the host report library's accounts sbe report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.SBE;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts.SBE
{
    public class ExceptionsDepositTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsDepositTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsDepositTransactionsDataViewModel())
        {
        }
    }

    public class ExceptionsFutureDatedTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsFutureDatedTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsFutureDatedTransactionsDataViewModel())
        {
        }
    }

    public class ExceptionsInventoryValueReconciliationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsInventoryValueReconciliationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsInventoryValueReconciliationDataViewModel())
        {
        }
    }

    public class ExceptionsPayablesReconciliationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsPayablesReconciliationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsPayablesReconciliationDataViewModel())
        {
        }
    }

    public class ExceptionsPayrollLiabilitiesReconciliationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsPayrollLiabilitiesReconciliationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsPayrollLiabilitiesReconciliationDataViewModel())
        {
        }
    }

    public class ExceptionsPrepaidTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsPrepaidTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsPrepaidTransactionsDataViewModel())
        {
        }
    }

    public class ExceptionsReceivablesReconciliationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsReceivablesReconciliationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsReceivablesReconciliationDataViewModel())
        {
        }
    }

    public class ExceptionsTaxCodeReconciliationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ExceptionsTaxCodeReconciliationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ExceptionsTaxCodeReconciliationDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.SBE
{
    public class ExceptionsDepositTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class ExceptionsFutureDatedTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class ExceptionsInventoryValueReconciliationDataViewModel : ReportDataViewModel
    {
    }

    public class ExceptionsPayablesReconciliationDataViewModel : ReportDataViewModel
    {
    }

    public class ExceptionsPayrollLiabilitiesReconciliationDataViewModel : ReportDataViewModel
    {
    }

    public class ExceptionsPrepaidTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class ExceptionsReceivablesReconciliationDataViewModel : ReportDataViewModel
    {
    }

    public class ExceptionsTaxCodeReconciliationDataViewModel : ReportDataViewModel
    {
    }
}
