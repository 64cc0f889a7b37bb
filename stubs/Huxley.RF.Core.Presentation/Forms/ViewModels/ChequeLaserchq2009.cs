// Stand-ins for the host form library's 2009 laser cheque forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.Laserchq_2009
{
    public class LaserCheque2009WorkspaceViewModel : ChequeWorkspaceViewModel<IFormView, LaserCheque2009DataViewModel>
    {
        public LaserCheque2009WorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.LaserCheque2009)
        {
        }
    }

    public class LaserCheque2009DataViewModel : FormDataViewModel
    {
    }
}
