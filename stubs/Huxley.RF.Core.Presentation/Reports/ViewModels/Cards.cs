// Stand-ins for the host report library's cards report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Cards;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Cards
{
    public class CardAddressesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CardAddressesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CardAddressesDataViewModel())
        {
        }
    }

    public class CardContactLogWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CardContactLogWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CardContactLogDataViewModel())
        {
        }
    }

    public class CardGISListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CardGISListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CardGISListDataViewModel())
        {
        }
    }

    public class CardIdentifierWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CardIdentifierWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CardIdentifierDataViewModel())
        {
        }
    }

    public class CardListDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CardListDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CardListDetailDataViewModel())
        {
        }
    }

    public class CardListSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CardListSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CardListSummaryDataViewModel())
        {
        }
    }

    public class CardTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CardTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CardTransactionsDataViewModel())
        {
        }
    }

    public class GISCustomerWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GISCustomerWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GISCustomerDataViewModel())
        {
        }
    }

    public class GISSaleWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GISSaleWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GISSaleDataViewModel())
        {
        }
    }

    public class ReferralSourceSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReferralSourceSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReferralSourceSummaryDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Cards
{
    public class CardAddressesDataViewModel : ReportDataViewModel
    {
    }

    public class CardContactLogDataViewModel : ReportDataViewModel
    {
    }

    public class CardGISListDataViewModel : ReportDataViewModel
    {
    }

    public class CardIdentifierDataViewModel : ReportDataViewModel
    {
    }

    public class CardListDetailDataViewModel : ReportDataViewModel
    {
    }

    public class CardListSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class CardTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class GISCustomerDataViewModel : ReportDataViewModel
    {
    }

    public class GISSaleDataViewModel : ReportDataViewModel
    {
    }

    public class ReferralSourceSummaryDataViewModel : ReportDataViewModel
    {
    }
}
