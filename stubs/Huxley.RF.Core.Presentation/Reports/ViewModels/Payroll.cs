// Stand-ins for the host report library's payroll report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Payroll;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Payroll
{
    public class EmployeeRegisterDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeeRegisterDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeeRegisterDetailDataViewModel())
        {
        }
    }

    public class EmployeeRegisterSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeeRegisterSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeeRegisterSummaryDataViewModel())
        {
        }
    }

    public class EmployeeSuperannuationAdviceSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeeSuperannuationAdviceSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeeSuperannuationAdviceSummaryDataViewModel())
        {
        }
    }

    public class EmployeesPayrollAdviceListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmployeesPayrollAdviceListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmployeesPayrollAdviceListDataViewModel())
        {
        }
    }

    public class EmploymentDetailsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EmploymentDetailsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EmploymentDetailsDataViewModel())
        {
        }
    }

    public class EntitlementBalanceDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EntitlementBalanceDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EntitlementBalanceDetailDataViewModel())
        {
        }
    }

    public class EntitlementBalanceSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public EntitlementBalanceSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new EntitlementBalanceSummaryDataViewModel())
        {
        }
    }

    public class LiabilitiesPayRegisterDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public LiabilitiesPayRegisterDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new LiabilitiesPayRegisterDetailDataViewModel())
        {
        }
    }

    public class PayRunVerificationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayRunVerificationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayRunVerificationDataViewModel())
        {
        }
    }

    public class PayVerificationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayVerificationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayVerificationDataViewModel())
        {
        }
    }

    public class PayablesAgeingDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayablesAgeingDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayablesAgeingDetailDataViewModel())
        {
        }
    }

    public class PayablesAgeingSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayablesAgeingSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayablesAgeingSummaryDataViewModel())
        {
        }
    }

    public class PayablesReconciliationDetailMulticurrencyWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayablesReconciliationDetailMulticurrencyWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayablesReconciliationDetailMulticurrencyDataViewModel())
        {
        }
    }

    public class PayablesReconciliationDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayablesReconciliationDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayablesReconciliationDetailDataViewModel())
        {
        }
    }

    public class PayablesReconciliationSummaryMulticurrencyWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayablesReconciliationSummaryMulticurrencyWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayablesReconciliationSummaryMulticurrencyDataViewModel())
        {
        }
    }

    public class PayablesReconciliationSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayablesReconciliationSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayablesReconciliationSummaryDataViewModel())
        {
        }
    }

    public class PayablesSummaryWithTaxWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayablesSummaryWithTaxWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayablesSummaryWithTaxDataViewModel())
        {
        }
    }

    public class PaymentSummariesVerificationWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PaymentSummariesVerificationWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PaymentSummariesVerificationDataViewModel())
        {
        }
    }

    public class PayrollAmountByCategoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollAmountByCategoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollAmountByCategoryDataViewModel())
        {
        }
    }

    public class PayrollCategorySummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollCategorySummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollCategorySummaryDataViewModel())
        {
        }
    }

    public class PayrollCategoryTransactionsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollCategoryTransactionsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollCategoryTransactionsDataViewModel())
        {
        }
    }

    public class PayrollDeductionCategoryListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollDeductionCategoryListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollDeductionCategoryListDataViewModel())
        {
        }
    }

    public class PayrollJournalWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollJournalWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollJournalDataViewModel())
        {
        }
    }

    public class PayrollLiabilitiesByCategoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollLiabilitiesByCategoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollLiabilitiesByCategoryDataViewModel())
        {
        }
    }

    public class PayrollTimesheetUnprocessedWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollTimesheetUnprocessedWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollTimesheetUnprocessedDataViewModel())
        {
        }
    }

    public class PayrollTimesheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrollTimesheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrollTimesheetDataViewModel())
        {
        }
    }

    public class PayrunActivityWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public PayrunActivityWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new PayrunActivityDataViewModel())
        {
        }
    }

    public class ReportablePaymentsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ReportablePaymentsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ReportablePaymentsDataViewModel())
        {
        }
    }

    public class StandardPayDetailsWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public StandardPayDetailsWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new StandardPayDetailsDataViewModel())
        {
        }
    }

    public class StatePayrollTaxWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public StatePayrollTaxWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new StatePayrollTaxDataViewModel())
        {
        }
    }

    public class SuperannuationAccrualByCategoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SuperannuationAccrualByCategoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SuperannuationAccrualByCategoryDataViewModel())
        {
        }
    }

    public class SuperannuationAccrualByFundDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SuperannuationAccrualByFundDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SuperannuationAccrualByFundDetailDataViewModel())
        {
        }
    }

    public class SuperannuationAccrualByFundSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SuperannuationAccrualByFundSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SuperannuationAccrualByFundSummaryDataViewModel())
        {
        }
    }

    public class SuperannuationEmployeeAdviceDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public SuperannuationEmployeeAdviceDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new SuperannuationEmployeeAdviceDetailDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Payroll
{
    public class EmployeeRegisterDetailDataViewModel : ReportDataViewModel
    {
    }

    public class EmployeeRegisterSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class EmployeeSuperannuationAdviceSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class EmployeesPayrollAdviceListDataViewModel : ReportDataViewModel
    {
    }

    public class EmploymentDetailsDataViewModel : ReportDataViewModel
    {
    }

    public class EntitlementBalanceDetailDataViewModel : ReportDataViewModel
    {
    }

    public class EntitlementBalanceSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class LiabilitiesPayRegisterDetailDataViewModel : ReportDataViewModel
    {
    }

    public class PayRunVerificationDataViewModel : ReportDataViewModel
    {
    }

    public class PayVerificationDataViewModel : ReportDataViewModel
    {
    }

    public class PayablesAgeingDetailDataViewModel : ReportDataViewModel
    {
    }

    public class PayablesAgeingSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class PayablesReconciliationDetailMulticurrencyDataViewModel : ReportDataViewModel
    {
    }

    public class PayablesReconciliationDetailDataViewModel : ReportDataViewModel
    {
    }

    public class PayablesReconciliationSummaryMulticurrencyDataViewModel : ReportDataViewModel
    {
    }

    public class PayablesReconciliationSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class PayablesSummaryWithTaxDataViewModel : ReportDataViewModel
    {
    }

    public class PaymentSummariesVerificationDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollAmountByCategoryDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollCategorySummaryDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollCategoryTransactionsDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollDeductionCategoryListDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollJournalDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollLiabilitiesByCategoryDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollTimesheetUnprocessedDataViewModel : ReportDataViewModel
    {
    }

    public class PayrollTimesheetDataViewModel : ReportDataViewModel
    {
    }

    public class PayrunActivityDataViewModel : ReportDataViewModel
    {
    }

    public class ReportablePaymentsDataViewModel : ReportDataViewModel
    {
    }

    public class StandardPayDetailsDataViewModel : ReportDataViewModel
    {
    }

    public class StatePayrollTaxDataViewModel : ReportDataViewModel
    {
    }

    public class SuperannuationAccrualByCategoryDataViewModel : ReportDataViewModel
    {
    }

    public class SuperannuationAccrualByFundDetailDataViewModel : ReportDataViewModel
    {
    }

    public class SuperannuationAccrualByFundSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class SuperannuationEmployeeAdviceDetailDataViewModel : ReportDataViewModel
    {
    }
}
