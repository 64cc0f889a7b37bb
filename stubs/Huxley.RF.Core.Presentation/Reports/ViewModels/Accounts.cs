// Stand-ins for the host report library's accounts report view models: each keeps the context and
// parameters it is given; the report itself is not rebuilt.
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts
{
    public class AccountHistoryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AccountHistoryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AccountHistoryDataViewModel())
        {
        }
    }

    public class AccountListDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AccountListDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AccountListDetailDataViewModel())
        {
        }
    }

    public class AccountListSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AccountListSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AccountListSummaryDataViewModel())
        {
        }
    }

    public class AccountTransactionsAccrualWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AccountTransactionsAccrualWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AccountTransactionsAccrualDataViewModel())
        {
        }
    }

    public class AccountTransactionsCashWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public AccountTransactionsCashWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new AccountTransactionsCashDataViewModel())
        {
        }
    }

    public class BalanceSheetBudgetAnalysisWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public BalanceSheetBudgetAnalysisWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new BalanceSheetBudgetAnalysisDataViewModel())
        {
        }
    }

    public class BalanceSheetLastYearAnalysisSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public BalanceSheetLastYearAnalysisSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new BalanceSheetLastYearAnalysisSummaryDataViewModel())
        {
        }
    }

    public class BalanceSheetMultiPeriodBudgetSpreadsheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public BalanceSheetMultiPeriodBudgetSpreadsheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new BalanceSheetMultiPeriodBudgetSpreadsheetDataViewModel())
        {
        }
    }

    public class BalanceSheetMultiPeriodSpreadsheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public BalanceSheetMultiPeriodSpreadsheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new BalanceSheetMultiPeriodSpreadsheetDataViewModel())
        {
        }
    }

    public class BalanceSheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public BalanceSheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new BalanceSheetDataViewModel())
        {
        }
    }

    public class DefaultAccountsListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public DefaultAccountsListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new DefaultAccountsListDataViewModel())
        {
        }
    }

    public class GeneralLedgerDetailWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GeneralLedgerDetailWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GeneralLedgerDetailDataViewModel())
        {
        }
    }

    public class GeneralLedgerSummaryWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public GeneralLedgerSummaryWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new GeneralLedgerSummaryDataViewModel())
        {
        }
    }

    public class NewCompanyAccountListWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public NewCompanyAccountListWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new NewCompanyAccountListDataViewModel())
        {
        }
    }

    public class ProfitAndLossAccrualWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossAccrualWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossAccrualDataViewModel())
        {
        }
    }

    public class ProfitAndLossBudgetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossBudgetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossBudgetDataViewModel())
        {
        }
    }

    public class ProfitAndLossCashWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossCashWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossCashDataViewModel())
        {
        }
    }

    public class ProfitAndLossLastYearAnalysisWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossLastYearAnalysisWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossLastYearAnalysisDataViewModel())
        {
        }
    }

    public class ProfitAndLossLastYearWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossLastYearWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossLastYearDataViewModel())
        {
        }
    }

    public class ProfitAndLossMultiPeriodBudgetSpreadsheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossMultiPeriodBudgetSpreadsheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossMultiPeriodBudgetSpreadsheetDataViewModel())
        {
        }
    }

    public class ProfitAndLossMultiPeriodSpreadsheetWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossMultiPeriodSpreadsheetWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossMultiPeriodSpreadsheetDataViewModel())
        {
        }
    }

    public class ProfitAndLossPercentSalesAnalysisWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossPercentSalesAnalysisWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossPercentSalesAnalysisDataViewModel())
        {
        }
    }

    public class ProfitAndLossYearToDateWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public ProfitAndLossYearToDateWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new ProfitAndLossYearToDateDataViewModel())
        {
        }
    }

    public class StatementOfCashFlowWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public StatementOfCashFlowWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new StatementOfCashFlowDataViewModel())
        {
        }
    }

    public class TrialBalanceWorkspaceViewModel : ReportWorkspaceViewModel
    {
        public TrialBalanceWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams)
            : base(context, dataParams, new TrialBalanceDataViewModel())
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts
{
    public class AccountHistoryDataViewModel : ReportDataViewModel
    {
    }

    public class AccountListDetailDataViewModel : ReportDataViewModel
    {
    }

    public class AccountListSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class AccountTransactionsAccrualDataViewModel : ReportDataViewModel
    {
    }

    public class AccountTransactionsCashDataViewModel : ReportDataViewModel
    {
    }

    public class BalanceSheetBudgetAnalysisDataViewModel : ReportDataViewModel
    {
    }

    public class BalanceSheetLastYearAnalysisSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class BalanceSheetMultiPeriodBudgetSpreadsheetDataViewModel : ReportDataViewModel
    {
    }

    public class BalanceSheetMultiPeriodSpreadsheetDataViewModel : ReportDataViewModel
    {
    }

    public class BalanceSheetDataViewModel : ReportDataViewModel
    {
    }

    public class DefaultAccountsListDataViewModel : ReportDataViewModel
    {
    }

    public class GeneralLedgerDetailDataViewModel : ReportDataViewModel
    {
    }

    public class GeneralLedgerSummaryDataViewModel : ReportDataViewModel
    {
    }

    public class NewCompanyAccountListDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossAccrualDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossBudgetDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossCashDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossLastYearAnalysisDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossLastYearDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossMultiPeriodBudgetSpreadsheetDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossMultiPeriodSpreadsheetDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossPercentSalesAnalysisDataViewModel : ReportDataViewModel
    {
    }

    public class ProfitAndLossYearToDateDataViewModel : ReportDataViewModel
    {
    }

    public class StatementOfCashFlowDataViewModel : ReportDataViewModel
    {
    }

    public class TrialBalanceDataViewModel : ReportDataViewModel
    {
    }
}
