// Stand-ins for the host form library's professional invoice forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;
using VALNEVIK.Huxley.RF.Forms.Views.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Professional
{
    public class Professional2UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, Professional2UpShippingLabelInvoiceDataViewModel>
    {
        public Professional2UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Professional2UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class Professional2UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class Professional3UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, Professional3UpShippingLabelInvoiceDataViewModel>
    {
        public Professional3UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Professional3UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class Professional3UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalPrePrintedInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalPrePrintedInvoiceDataViewModel>
    {
        public ProfessionalPrePrintedInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalPrePrintedInvoice)
        {
        }
    }

    public class ProfessionalPrePrintedInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalPlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalPlainPaperInvoiceDataViewModel>
    {
        public ProfessionalPlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalPlainPaperInvoice)
        {
        }
    }

    public class ProfessionalPlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalTaxInclusivePlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalTaxInclusivePlainPaperInvoiceDataViewModel>
    {
        public ProfessionalTaxInclusivePlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalTaxInclusivePlainPaperInvoice)
        {
        }
    }

    public class ProfessionalTaxInclusivePlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalTaxInclusivePrePrintedInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalTaxInclusivePrePrintedInvoiceDataViewModel>
    {
        public ProfessionalTaxInclusivePrePrintedInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalTaxInclusivePrePrintedInvoice)
        {
        }
    }

    public class ProfessionalTaxInclusivePrePrintedInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalPrePrintedPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalPrePrintedPackingSlipInvoiceDataViewModel>
    {
        public ProfessionalPrePrintedPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalPrePrintedPackingSlipInvoice)
        {
        }
    }

    public class ProfessionalPrePrintedPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalPlainPaperPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalPlainPaperPackingSlipInvoiceDataViewModel>
    {
        public ProfessionalPlainPaperPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalPlainPaperPackingSlipInvoice)
        {
        }
    }

    public class ProfessionalPlainPaperPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalTaxInclusivePlainPaperPackingSlipInvoiceDataViewModel>
    {
        public ProfessionalTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalTaxInclusivePlainPaperPackingSlipInvoice)
        {
        }
    }

    public class ProfessionalTaxInclusivePlainPaperPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalTaxInclusivePrePrintedPackingSlipInvoiceDataViewModel>
    {
        public ProfessionalTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalTaxInclusivePrePrintedPackingSlipInvoice)
        {
        }
    }

    public class ProfessionalTaxInclusivePrePrintedPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalMPoweredTaxInclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalMPoweredTaxInclusiveInvoiceDataViewModel>
    {
        public ProfessionalMPoweredTaxInclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalMPoweredTaxInclusiveInvoice)
        {
        }
    }

    public class ProfessionalMPoweredTaxInclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalMPoweredTaxExclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalMPoweredTaxExclusiveInvoiceDataViewModel>
    {
        public ProfessionalMPoweredTaxExclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalMPoweredTaxExclusiveInvoice)
        {
        }
    }

    public class ProfessionalMPoweredTaxExclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalMailingLabels2_x_7PerPageInvoiceDataViewModel>
    {
        public ProfessionalMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalMailingLabels2_x_7PerPageInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class ProfessionalMailingLabels2_x_7PerPageInvoiceDataViewModel : FormDataViewModel
    {
    }
}
