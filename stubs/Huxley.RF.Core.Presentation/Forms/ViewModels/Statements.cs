// Stand-ins for the host form library's statement forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Statements
{
    public class PrePrintedStatementInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PrePrintedStatementInvoiceDataViewModel>
    {
        public PrePrintedStatementInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PrePrintedStatementInvoice)
        {
        }
    }

    public class PrePrintedStatementInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class PlainPaperStatementInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PlainPaperStatementInvoiceDataViewModel>
    {
        public PlainPaperStatementInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PlainPaperStatementInvoice)
        {
        }
    }

    public class PlainPaperStatementInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class MPoweredStatementInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, MPoweredStatementInvoiceDataViewModel>
    {
        public MPoweredStatementInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.MPoweredStatementInvoice)
        {
        }
    }

    public class MPoweredStatementInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class PrePrintedStatementActivityWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PrePrintedStatementActivityDataViewModel>
    {
        public PrePrintedStatementActivityWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PrePrintedStatementActivity)
        {
        }
    }

    public class PrePrintedStatementActivityDataViewModel : FormDataViewModel
    {
    }

    public class PlainPaperStatementActivityWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PlainPaperStatementActivityDataViewModel>
    {
        public PlainPaperStatementActivityWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PlainPaperStatementActivity)
        {
        }
    }

    public class PlainPaperStatementActivityDataViewModel : FormDataViewModel
    {
    }

    public class MPoweredStatementActivityWorkspaceViewModel : FormWorkspaceViewModel<IFormView, MPoweredStatementActivityDataViewModel>
    {
        public MPoweredStatementActivityWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.MPoweredStatementActivity)
        {
        }
    }

    public class MPoweredStatementActivityDataViewModel : FormDataViewModel
    {
    }
}
