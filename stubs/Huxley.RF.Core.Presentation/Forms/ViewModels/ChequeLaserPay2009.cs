// Stand-ins for the host form library's 2009 laser pay cheque forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.LaserPay_2009
{
    public class LaserPay2009WorkspaceViewModel : ChequeWorkspaceViewModel<IFormView, LaserPay2009DataViewModel>
    {
        public LaserPay2009WorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.LaserPayCheque2009)
        {
        }
    }

    public class LaserPay2009DataViewModel : FormDataViewModel
    {
    }
}
