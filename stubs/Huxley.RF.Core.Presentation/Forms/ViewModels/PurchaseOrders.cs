// Stand-ins for the host form library's purchase order forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.PurchaseOrders
{
    public class ServicePrePrintedPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServicePrePrintedPurchaseOrderDataViewModel>
    {
        public ServicePrePrintedPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServicePrePrintedPurchaseOrder)
        {
        }
    }

    public class ServicePrePrintedPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalPlainPaperPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalPlainPaperPurchaseOrderDataViewModel>
    {
        public ProfessionalPlainPaperPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalPlainPaperPurchaseOrder)
        {
        }
    }

    public class ProfessionalPlainPaperPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalPrePrintedPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalPrePrintedPurchaseOrderDataViewModel>
    {
        public ProfessionalPrePrintedPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalPrePrintedPurchaseOrder)
        {
        }
    }

    public class ProfessionalPrePrintedPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalTaxInclusivePlainPaperPurchaseOrderDataViewModel>
    {
        public ProfessionalTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalTaxInclusivePlainPaperPurchaseOrder)
        {
        }
    }

    public class ProfessionalTaxInclusivePlainPaperPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ProfessionalTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ProfessionalTaxInclusivePrePrintedPurchaseOrderDataViewModel>
    {
        public ProfessionalTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ProfessionalTaxInclusivePrePrintedPurchaseOrder)
        {
        }
    }

    public class ProfessionalTaxInclusivePrePrintedPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ServicePlainPaperPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServicePlainPaperPurchaseOrderDataViewModel>
    {
        public ServicePlainPaperPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServicePlainPaperPurchaseOrder)
        {
        }
    }

    public class ServicePlainPaperPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ServiceTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceTaxInclusivePrePrintedPurchaseOrderDataViewModel>
    {
        public ServiceTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceTaxInclusivePrePrintedPurchaseOrder)
        {
        }
    }

    public class ServiceTaxInclusivePrePrintedPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ServiceTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ServiceTaxInclusivePlainPaperPurchaseOrderDataViewModel>
    {
        public ServiceTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ServiceTaxInclusivePlainPaperPurchaseOrder)
        {
        }
    }

    public class ServiceTaxInclusivePlainPaperPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ItemPrePrintedPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemPrePrintedPurchaseOrderDataViewModel>
    {
        public ItemPrePrintedPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemPrePrintedPurchaseOrder)
        {
        }
    }

    public class ItemPrePrintedPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ItemPlainPaperPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemPlainPaperPurchaseOrderDataViewModel>
    {
        public ItemPlainPaperPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemPlainPaperPurchaseOrder)
        {
        }
    }

    public class ItemPlainPaperPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ItemTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemTaxInclusivePrePrintedPurchaseOrderDataViewModel>
    {
        public ItemTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemTaxInclusivePrePrintedPurchaseOrder)
        {
        }
    }

    public class ItemTaxInclusivePrePrintedPurchaseOrderDataViewModel : FormDataViewModel
    {
    }

    public class ItemTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel : FormWorkspaceViewModel<IFormView, ItemTaxInclusivePlainPaperPurchaseOrderDataViewModel>
    {
        public ItemTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.ItemTaxInclusivePlainPaperPurchaseOrder)
        {
        }
    }

    public class ItemTaxInclusivePlainPaperPurchaseOrderDataViewModel : FormDataViewModel
    {
    }
}
