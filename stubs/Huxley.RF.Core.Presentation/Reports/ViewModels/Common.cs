// Stand-ins for the host report library's common report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Common;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Common
{
    public class CurrencyListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public CurrencyListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new CurrencyListDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Common
{
    public class CurrencyListDataViewModel : ReportDataViewModel
    {
    }
}
