// Stand-ins for the host report library's payroll arlive report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Payroll.ARLive;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Payroll.ARLive
{
    public class ElectronicPaymentsViewModel : ReportWorkspaceViewModel
    {
        public ElectronicPaymentsViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ElectronicPaymentsDataViewModel())
        {
        }
    }

    public class SuperannuationPaymentsByEmployeeViewModel : ReportWorkspaceViewModel
    {
        public SuperannuationPaymentsByEmployeeViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SuperannuationPaymentsByEmployeeDataViewModel())
        {
        }
    }

    public class SuperannuationPaymentsByFundViewModel : ReportWorkspaceViewModel
    {
        public SuperannuationPaymentsByFundViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SuperannuationPaymentsByFundDataViewModel())
        {
        }
    }

    public class UnprocessedElectronicPaymentsViewModel : ReportWorkspaceViewModel
    {
        public UnprocessedElectronicPaymentsViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new UnprocessedElectronicPaymentsDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Payroll.ARLive
{
    public class ElectronicPaymentsDataViewModel : ReportDataViewModel
    {
    }

    public class SuperannuationPaymentsByEmployeeDataViewModel : ReportDataViewModel
    {
    }

    public class SuperannuationPaymentsByFundDataViewModel : ReportDataViewModel
    {
    }

    public class UnprocessedElectronicPaymentsDataViewModel : ReportDataViewModel
    {
    }
}
