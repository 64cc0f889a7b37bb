// Stand-ins for the host form library's remittance advice forms: each knows its template and builds
// its view; its data view model fetches the records it prints.
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.RemittanceAdvice
{
    public class RemittanceAdviceSpendMoneyWorkspaceViewModel : FormWorkspaceViewModel<IFormView, RemittanceAdviceSpendMoneyDataViewModel>
    {
        public RemittanceAdviceSpendMoneyWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.RemittanceAdviceSpendMoney)
        {
        }
    }

    public class RemittanceAdviceSpendMoneyDataViewModel : FormDataViewModel
    {
    }

    public class RemittanceAdvicePayBillsWorkspaceViewModel : FormWorkspaceViewModel<IFormView, RemittanceAdvicePayBillsDataViewModel>
    {
        public RemittanceAdvicePayBillsWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.RemittanceAdvicePayBills)
        {
        }
    }

    public class RemittanceAdvicePayBillsDataViewModel : FormDataViewModel
    {
    }

    public class RemittanceAdviceCreditRefundsWorkspaceViewModel : FormWorkspaceViewModel<IFormView, RemittanceAdviceCreditRefundsDataViewModel>
    {
        public RemittanceAdviceCreditRefundsWorkspaceViewModel(RFDataParameterCollection dataParams)
            : base(dataParams, FormTemplateType.RemittanceAdviceCreditRefunds)
        {
        }
    }

    public class RemittanceAdviceCreditRefundsDataViewModel : FormDataViewModel
    {
    }
}
