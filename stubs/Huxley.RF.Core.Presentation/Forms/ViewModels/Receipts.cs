// Stand-ins for the host form library's receipt forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Receipts
{
    public class PrePrintedReceiptWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PrePrintedReceiptDataViewModel>
    {
        public PrePrintedReceiptWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PrePrintedReceipt)
        {
        }
    }

    public class PrePrintedReceiptDataViewModel : FormDataViewModel
    {
    }

    public class PlainPaperReceiptWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PlainPaperReceiptDataViewModel>
    {
        public PlainPaperReceiptWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PlainpaperReceipt)
        {
        }
    }

    public class PlainPaperReceiptDataViewModel : FormDataViewModel
    {
    }
}
