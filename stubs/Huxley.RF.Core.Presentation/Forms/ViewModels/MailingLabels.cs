// Stand-ins for the host form library's mailing label forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;
using VALNEVIK.Huxley.RF.Forms.Views.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.MailingLabels
{
    public class _2UpMailingLabelsWorkspaceViewModel : FormWorkspaceViewModel<IFormView, _2UpMailingLabelsDataViewModel>
    {
        public _2UpMailingLabelsWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Mailing2UpAvery1096Label)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class _2UpMailingLabelsDataViewModel : FormDataViewModel
    {
    }

    public class _3UpMailingLabelsWorkspaceViewModel : FormWorkspaceViewModel<IFormView, _3UpMailingLabelsDataViewModel>
    {
        public _3UpMailingLabelsWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Mailing3UpAvery1093Label)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class _3UpMailingLabelsDataViewModel : FormDataViewModel
    {
    }

    public class MailingLabels2_x_7PerPageWorkspaceViewModel : FormWorkspaceViewModel<IFormView, MailingLabels2_x_7PerPageDataViewModel>
    {
        public MailingLabels2_x_7PerPageWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.MailingLabels2_x_7PerPage)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class MailingLabels2_x_7PerPageDataViewModel : FormDataViewModel
    {
    }

    public class ShippingLabels2_x_4PerPageWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ShippingLabels2_x_4PerPageDataViewModel>
    {
        public ShippingLabels2_x_4PerPageWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ShippingLabels2_x_4PerPage)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class ShippingLabels2_x_4PerPageDataViewModel : FormDataViewModel
    {
    }
}
