// Stand-ins for the host form library's payroll forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Payroll
{
    public class PaymentSummaryEtpWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryEtpDataViewModel>
    {
        public PaymentSummaryEtpWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryETP)
        {
        }
    }

    public class PaymentSummaryEtpDataViewModel : FormDataViewModel
    {
    }

    public class PaymentSummaryLHWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryLHDataViewModel>
    {
        public PaymentSummaryLHWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryLH)
        {
        }
    }

    public class PaymentSummaryLHDataViewModel : FormDataViewModel
    {
    }

    public class PaymentSummaryFbtWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryFbtDataViewModel>
    {
        public PaymentSummaryFbtWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryFBT)
        {
        }
    }

    public class PaymentSummaryFbtDataViewModel : FormDataViewModel
    {
    }

    public class PaymentSummaryFbtAmendedWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryFbtAmendedDataViewModel>
    {
        public PaymentSummaryFbtAmendedWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryFBTAmended)
        {
        }
    }

    public class PaymentSummaryFbtAmendedDataViewModel : FormDataViewModel
    {
    }

    public class PaymentSummaryINBWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryINBDataViewModel>
    {
        public PaymentSummaryINBWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryINB)
        {
        }
    }

    public class PaymentSummaryINBDataViewModel : FormDataViewModel
    {
    }

    public class PaymentSummaryINBAmendedWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryINBAmendedDataViewModel>
    {
        public PaymentSummaryINBAmendedWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryINBAmended)
        {
        }
    }

    public class PaymentSummaryINBAmendedDataViewModel : FormDataViewModel
    {
    }

    public class PaymentSummaryEtpAmendedWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryEtpAmendedDataViewModel>
    {
        public PaymentSummaryEtpAmendedWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryETPAmended)
        {
        }
    }

    public class PaymentSummaryEtpAmendedDataViewModel : FormDataViewModel
    {
    }

    public class PaymentSummaryLHAmendedWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaymentSummaryLHAmendedDataViewModel>
    {
        public PaymentSummaryLHAmendedWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaymentSummaryLHAmended)
        {
        }
    }

    public class PaymentSummaryLHAmendedDataViewModel : FormDataViewModel
    {
    }

    public class PaySlipSummaryWorkspaceViewModel : FormWorkspaceViewModel<IFormView, PaySlipSummaryDataViewModel>
    {
        public PaySlipSummaryWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.PaySlipSummary)
        {
        }
    }

    public class PaySlipSummaryDataViewModel : FormDataViewModel
    {
    }
}
