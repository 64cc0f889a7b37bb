// Stand-ins for the host form library's service invoice forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;
using VALNEVIK.Huxley.RF.Forms.Views.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Service
{
    public class Service2UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, Service2UpShippingLabelInvoiceDataViewModel>
    {
        public Service2UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Service2UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class Service2UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class Service3UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, Service3UpShippingLabelInvoiceDataViewModel>
    {
        public Service3UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Service3UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class Service3UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServicePlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServicePlainPaperInvoiceDataViewModel>
    {
        public ServicePlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServicePlainPaperInvoice)
        {
        }
    }

    public class ServicePlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServicePrePrintedInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServicePrePrintedInvoiceDataViewModel>
    {
        public ServicePrePrintedInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServicePrePrintedInvoice)
        {
        }
    }

    public class ServicePrePrintedInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServicePrePrintedPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServicePrePrintedPackingSlipInvoiceDataViewModel>
    {
        public ServicePrePrintedPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServicePrePrintedPackingSlipInvoice)
        {
        }
    }

    public class ServicePrePrintedPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServicePlainPaperPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServicePlainPaperPackingSlipInvoiceDataViewModel>
    {
        public ServicePlainPaperPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServicePlainPaperPackingSlipInvoice)
        {
        }
    }

    public class ServicePlainPaperPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServiceTaxInclusivePlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceTaxInclusivePlainPaperInvoiceDataViewModel>
    {
        public ServiceTaxInclusivePlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceTaxInclusivePlainPaperInvoice)
        {
        }
    }

    public class ServiceTaxInclusivePlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServiceTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceTaxInclusivePlainPaperPackingSlipInvoiceDataViewModel>
    {
        public ServiceTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceTaxInclusivePlainPaperPackingSlipInvoice)
        {
        }
    }

    public class ServiceTaxInclusivePlainPaperPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServiceTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceTaxInclusivePrePrintedPackingSlipInvoiceDataViewModel>
    {
        public ServiceTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceTaxInclusivePrePrintedPackingSlipInvoice)
        {
        }
    }

    public class ServiceTaxInclusivePrePrintedPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServiceMPoweredTaxExclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceMPoweredTaxExclusiveInvoiceDataViewModel>
    {
        public ServiceMPoweredTaxExclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceMPoweredTaxExclusiveInvoice)
        {
        }
    }

    public class ServiceMPoweredTaxExclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServiceMPoweredTaxInclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceMPoweredTaxInclusiveInvoiceDataViewModel>
    {
        public ServiceMPoweredTaxInclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceMPoweredTaxInclusiveInvoice)
        {
        }
    }

    public class ServiceMPoweredTaxInclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ServiceMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceMailingLabels2_x_7PerPageInvoiceDataViewModel>
    {
        public ServiceMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceMailingLabels2_x_7PerPageInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class ServiceMailingLabels2_x_7PerPageInvoiceDataViewModel : FormDataViewModel
    {
    }
}

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices
{
    public class ServiceTaxInclusivePrePrintedWSVM : FormWorkspaceViewModel<IFormView, ServiceTaxInclusivePrePrintedDataViewModel>
    {
        public ServiceTaxInclusivePrePrintedWSVM(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceTaxInclusivePrePrintedInvoice)
        {
        }
    }

    public class ServiceTaxInclusivePrePrintedDataViewModel : FormDataViewModel
    {
    }
}
