// Stand-ins for the host form library's item invoice forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;
using VALNEVIK.Huxley.RF.Forms.Views.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Item
{
    public class ItemPrePrintedInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemPrePrintedInvoiceDataViewModel>
    {
        public ItemPrePrintedInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemPrePrintedInvoice)
        {
        }
    }

    public class ItemPrePrintedInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemPlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemPlainPaperInvoiceDataViewModel>
    {
        public ItemPlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemPlainPaperInvoice)
        {
        }
    }

    public class ItemPlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class Item2UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, Item2UpShippingLabelInvoiceDataViewModel>
    {
        public Item2UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Item2UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class Item2UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class Item3UpShippingLabelInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, Item3UpShippingLabelInvoiceDataViewModel>
    {
        public Item3UpShippingLabelInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.Item3UpShippingLabelInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class Item3UpShippingLabelInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemPrePrintedPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemPrePrintedPackingSlipInvoiceDataViewModel>
    {
        public ItemPrePrintedPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemPrePrintedPackingSlipInvoice)
        {
        }
    }

    public class ItemPrePrintedPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemPlainPaperPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemPlainPaperPackingSlipInvoiceDataViewModel>
    {
        public ItemPlainPaperPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemPlainPaperPackingSlipInvoice)
        {
        }
    }

    public class ItemPlainPaperPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemTaxInclusivePlainPaperInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemTaxInclusivePlainPaperInvoiceDataViewModel>
    {
        public ItemTaxInclusivePlainPaperInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemTaxInclusivePlainPaperInvoice)
        {
        }
    }

    public class ItemTaxInclusivePlainPaperInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemTaxInclusivePrePrintedInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemTaxInclusivePrePrintedInvoiceDataViewModel>
    {
        public ItemTaxInclusivePrePrintedInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemTaxInclusivePrePrintedInvoice)
        {
        }
    }

    public class ItemTaxInclusivePrePrintedInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemTaxInclusivePlainPaperPackingSlipInvoiceDataViewModel>
    {
        public ItemTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemTaxInclusivePlainPaperPackingSlipInvoice)
        {
        }
    }

    public class ItemTaxInclusivePlainPaperPackingSlipInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemMPoweredTaxExclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemMPoweredTaxExclusiveInvoiceDataViewModel>
    {
        public ItemMPoweredTaxExclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemMPoweredTaxExclusiveInvoice)
        {
        }
    }

    public class ItemMPoweredTaxExclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemMPoweredTaxInclusiveInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemMPoweredTaxInclusiveInvoiceDataViewModel>
    {
        public ItemMPoweredTaxInclusiveInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemMPoweredTaxInclusiveInvoice)
        {
        }
    }

    public class ItemMPoweredTaxInclusiveInvoiceDataViewModel : FormDataViewModel
    {
    }

    public class ItemMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemMailingLabels2_x_7PerPageInvoiceDataViewModel>
    {
        public ItemMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemMailingLabels2_x_7PerPageInvoice)
        {
        }

        protected override IFormView CreateView()
        {
            return new LabelFormView(this);
        }
    }

    public class ItemMailingLabels2_x_7PerPageInvoiceDataViewModel : FormDataViewModel
    {
    }
}

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices
{
    public class TaxInclusivePrePrintedPackingSlipWSVM : FormWorkspaceViewModel<IFormView, TaxInclusivePrePrintedPackingSlipDataViewModel>
    {
        public TaxInclusivePrePrintedPackingSlipWSVM(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemTaxInclusivePrePrintedPackingSlipInvoice)
        {
        }
    }

    public class TaxInclusivePrePrintedPackingSlipDataViewModel : FormDataViewModel
    {
    }
}
