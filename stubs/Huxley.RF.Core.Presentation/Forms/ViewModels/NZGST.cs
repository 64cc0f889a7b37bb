// Stand-ins for the host form library's NZ GST return forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.NZ_GST
{
    public class GstReturnWorkspaceViewModel : FormWorkspaceViewModel<IFormView, GstReturnDataViewModel>
    {
        public GstReturnWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.NZGSTReturn)
        {
        }
    }

    public class GstReturnDataViewModel : FormDataViewModel
    {
    }

    public class GstReturnBeforeOctober2010WorkspaceViewModel : FormWorkspaceViewModel<IFormView, GstReturnBeforeOctober2010DataViewModel>
    {
        public GstReturnBeforeOctober2010WorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.NZGSTReturnBeforeOctober2010)
        {
        }
    }

    public class GstReturnBeforeOctober2010DataViewModel : FormDataViewModel
    {
    }
}
