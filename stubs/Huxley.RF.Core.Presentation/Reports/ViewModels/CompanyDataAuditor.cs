// Stand-ins for the host report library's companydataauditor report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.CompanyDataAuditor;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.CompanyDataAuditor
{
    public class CompanyDataAuditorSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CompanyDataAuditorSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CompanyDataAuditorSummaryDataViewModel())
        {
        }
    }

    public class UserAuditSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public UserAuditSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new UserAuditSummaryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.CompanyDataAuditor
{
    public class CompanyDataAuditorSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class UserAuditSummaryDataViewModel : ReportDataViewModel
    {
    }
}
