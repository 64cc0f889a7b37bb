// Stand-ins for the host form library's continuous feed cheque forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.ContinuousFeedCheque
{
    public class ContinuousFeedChequeWorkspaceViewModel : ChequeWorkspaceViewModel<IFormView, ContinuousFeedChequeDataViewModel>
    {
        public ContinuousFeedChequeWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ContinuousCheque)
        {
        }
    }

    public class ContinuousFeedChequeDataViewModel : FormDataViewModel
    {
    }
}
