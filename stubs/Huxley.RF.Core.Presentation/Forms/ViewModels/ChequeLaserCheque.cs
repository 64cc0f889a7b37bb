// Stand-ins for the host form library's laser cheque forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.LaserCheque
{
    public class LaserChequeWorkspaceViewModel : ChequeWorkspaceViewModel<IFormView, LaserChequeDataViewModel>
    {
        public LaserChequeWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.LaserCheque)
        {
        }
    }

    public class LaserChequeDataViewModel : FormDataViewModel
    {
    }
}
