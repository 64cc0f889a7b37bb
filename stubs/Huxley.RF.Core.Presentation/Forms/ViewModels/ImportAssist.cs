// Stand-ins for the host form library's import assist payment forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.ImportAssist
{
    public class PaymentWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentDataViewModel>
    {
        public PaymentWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ImportAssistPayment)
        {
        }
    }

    public class PaymentDataViewModel : FormDataViewModel
    {
    }
}
