// Stand-ins for the host report library's taxcodes report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.TaxCodes;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.TaxCodes
{
    public class TaxCodeExceptionsCashWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TaxCodeExceptionsCashWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TaxCodeExceptionsCashDataViewModel())
        {
        }
    }

    public class TaxCodeExceptionsInvoiceWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TaxCodeExceptionsInvoiceWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TaxCodeExceptionsInvoiceDataViewModel())
        {
        }
    }

    public class TaxCodeListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TaxCodeListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TaxCodeListDataViewModel())
        {
        }
    }

    public class TransactionTaxCodesWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TransactionTaxCodesWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TransactionTaxCodesDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.TaxCodes
{
    public class TaxCodeExceptionsCashDataViewModel : ReportDataViewModel
    {
    }

    public class TaxCodeExceptionsInvoiceDataViewModel : ReportDataViewModel
    {
    }

    public class TaxCodeListDataViewModel : ReportDataViewModel
    {
    }

    public class TransactionTaxCodesDataViewModel : ReportDataViewModel
    {
    }
}
