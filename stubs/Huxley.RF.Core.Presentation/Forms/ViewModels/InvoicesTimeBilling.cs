// Stand-ins for the host form library's time billing invoice forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;
using VALNEVIK.Huxley.RF.Forms.Views.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.TimeBilling
{
    public class TimeBillingPrePrintedInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBillingPrePrintedInvoiceDataViewModel>
    {
        public TimeBillingPrePrintedInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBillingPrePrintedInvoice)
        {
        }
    }

    public class TimeBillingPrePrintedInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBillingPlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBillingPlainPaperInvoiceDataViewModel>
    {
        public TimeBillingPlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBillingPlainPaperInvoice)
        {
        }
    }

    public class TimeBillingPlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBilling2UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBilling2UpShippingLabelInvoiceDataViewModel>
    {
        public TimeBilling2UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBilling2UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class TimeBilling2UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBilling3UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBilling3UpShippingLabelInvoiceDataViewModel>
    {
        public TimeBilling3UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBilling3UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class TimeBilling3UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBillingMPoweredTaxExclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBillingMPoweredTaxExclusiveInvoiceDataViewModel>
    {
        public TimeBillingMPoweredTaxExclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBillingMPoweredTaxExclusiveInvoice)
        {
        }
    }

    public class TimeBillingMPoweredTaxExclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBillingMPoweredTaxInclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBillingMPoweredTaxInclusiveInvoiceDataViewModel>
    {
        public TimeBillingMPoweredTaxInclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBillingMPoweredTaxInclusiveInvoice)
        {
        }
    }

    public class TimeBillingMPoweredTaxInclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBillingTaxInclusivePrePrintedInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBillingTaxInclusivePrePrintedInvoiceDataViewModel>
    {
        public TimeBillingTaxInclusivePrePrintedInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBillingTaxInclusivePrePrintedInvoice)
        {
        }
    }

    public class TimeBillingTaxInclusivePrePrintedInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBillingTaxInclusivePlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBillingTaxInclusivePlainPaperInvoiceDataViewModel>
    {
        public TimeBillingTaxInclusivePlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBillingTaxInclusivePlainPaperInvoice)
        {
        }
    }

    public class TimeBillingTaxInclusivePlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class TimeBillingMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, TimeBillingMailingLabels2_x_7PerPageInvoiceDataViewModel>
    {
        public TimeBillingMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.TimeBillingMailingLabels2_x_7PerPageInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class TimeBillingMailingLabels2_x_7PerPageInvoiceDataViewModel : FormDataViewModel
    {
    }
}
