// Stand-ins for the host report library's transactionjournals report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Common;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.TransactionJournals
{
    public class TransactionJournalSecurityAuditWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TransactionJournalSecurityAuditWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TransactionJournalSecurityAuditDataViewModel())
        {
        }
    }

    public class TransactionJournalWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TransactionJournalWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TransactionJournalDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Common
{
    public class TransactionJournalSecurityAuditDataViewModel : ReportDataViewModel
    {
    }

    public class TransactionJournalDataViewModel : ReportDataViewModel
    {
    }
}
