/*
 * Builds the report workspace view model for a requested ReportTypes value.
 * GetReportWorkspaceViewModel switches on the type. In most cases, during a batch print with a
 * DataParamManipulator supplied, it first copies that run's from/to or as-of date into dataParms
 * through ReportsFactory.SetDataParameter. It then adds any fixed keys the report needs,
 * constructs the view model from the context and dataParms, and assigns an Excel template file
 * name. Some template names depend on the compliance region read from
 * DataModelsService.RFDataViewModelFactory.ProductProfile. An unrecognised type throws
 * InvalidOperationException; every other path stamps the report type on the result and returns it.
 */
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    using System;
    using VALNEVIK.Huxley.API;
    using VALNEVIK.Huxley.API.Configuration;
    using VALNEVIK.Huxley.API.Enums;
    using VALNEVIK.Huxley.API.Utility;
    using VALNEVIK.Huxley.Presentation.API.Reporting.Reports.Payroll;
    using VALNEVIK.Huxley.Presentation.API.Reporting.Reports.TimeBilling;
    using VALNEVIK.Huxley.Presentation.API.Reporting.Reports.Accounts;
    using VALNEVIK.Huxley.Presentation.API.Reporting.Reports.Cards;
    using VALNEVIK.Huxley.RF.API.Core.Models;
    using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
    using VALNEVIK.Huxley.RF.API.Core.ViewModels;
    using VALNEVIK.Huxley.RF.API.Forms;
    using DataModelsService = VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
    using VALNEVIK.Huxley.RF.Framework.Reports.Batchs;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.Jobs;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Accounts.SBE;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Banking;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Cards;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Categories;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.CommandCentre;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Common;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.GSTReports;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Payroll;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Payroll.ARLive;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Purchases;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Inventory;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Inventory.Items;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.Sales;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.TaxCodes;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.TimeBilling;
    using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.CompanyDataAuditor;
    using VALNEVIK.Huxley.RF.Reports.ViewModels;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts.Jobs;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts.SBE;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Banking;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Cards;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Categories;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Common;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.GstSalesTax;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Jobs;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Payroll;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Payroll.ARLive;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Purchases;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Inventory;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Inventory.Items;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.Sales;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.TaxCodes;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.TimeBilling;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.TransactionJournals;
    using VALNEVIK.Huxley.RF.Reports.ViewModels.CompanyDataAuditor;

    /// <summary>
    /// Spits out the right report workspace given the parameters.
    /// </summary>
    internal class ReportWorkspaceGenerator : IReportWorkspaceGenerator
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportWorkspaceGenerator"/> class.
        /// </summary>
        internal ReportWorkspaceGenerator()
        {
        }

        /// <summary>
        /// Returns the relevant view model for the report 
        /// type passed. If the report type passed is invalid,
        /// it will throw an exception.
        /// </summary>
        /// <param name="context">The service context.</param>
        /// <param name="reportType">The type of report to create.</param>
        /// <param name="dataParms">Any parameters this view needs 
        /// to render its report. See <see cref="IReportWorkspaceViewModel"/>
        /// for more detail.</param>
        /// <param name="isRptBatchOn">Is this report in a batch print process?</param>
        /// <param name="dpm">Only valid during a batch print process.</param>
        /// <returns>Returns the relevant view model for the report 
        /// type passed.</returns>
        public IReportWorkspaceViewModel GetReportWorkspaceViewModel(IRFServiceContext context, ReportTypes reportType, RFDataParameterCollection dataParms, bool isRptBatchOn, DataParamManipulator dpm)
        {
            // Left unassigned on purpose of nothing but C# definite assignment: every case below
            // must either assign it or throw. A new case that forgets to construct a view model
            // therefore fails to compile at the ReportType assignment after the switch, instead of
            // returning null at run time.
            IReportWorkspaceViewModel viewModel;
            
            // Most cases follow one shape: an optional batch block entered only when isRptBatchOn
            // is true and dpm is not null, then fixed parameters, then construction, then the
            // template name. Outside a batch run the view model sees only the dates the caller
            // already put in dataParms. Cases differ in which dpm dates they require, the keys
            // they use (FROMDATE/TODATE, ASOFDATE, the SELECTED_ pair and others), and whether
            // they pass the nullable date itself or its Value.
            switch (reportType)
            {
                // The general journal shares TransactionJournalWorkspaceViewModel with the
                // checkbook, cash receipts, inventory, purchase bill and sales journal cases.
                // Among the parameters this method writes, the SOURCEJOURNAL value below is the
                // one that tells those cases apart, and GENJRL.XLT is this case's template.
                case ReportTypes.GeneralJournal:
                    // The nested HasValue checks mean the range is copied only when both ends
                    // exist. For example, a batch run with FromDate set and ToDate null writes
                    // neither FROMDATE nor TODATE, so the view model is built with whatever range
                    // dataParms already held.
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                // The nullable values themselves are passed here, not .Value;
                                // after the two checks above both are known to hold a date, so the
                                // content is the same either way.
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                            }
                        }
                    }

                    // Written outside the batch block, so interactive runs receive it too. The
                    // enum is cast to int before storing, as in every SOURCEJOURNAL write in this
                    // method; keep the cast if this line is copied into a new journal case.
                    ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.General);
                    viewModel = new TransactionJournalWorkspaceViewModel(context, dataParms);
                    // The template name is set as a property on the constructed object rather than
                    // passed through dataParms, so in every case it is assigned only after the
                    // constructor has returned.
                    viewModel.ExcelTemplateFilename = "GENJRL.XLT";
                    break;

               // No batch handling and no template line: ExcelTemplateFilename stays at whatever
               // the view model's own construction gives it. The company data auditor, payroll
               // deduction category and employment details cases below behave the same way.
               case ReportTypes.NewCompanyChartOfAccountsList:
                     viewModel = new NewCompanyAccountListWorkspaceViewModel(context, dataParms);
                     break;
                
				// The accounts list summary takes no dates, so even inside a batch run it is built
				// straight from the caller's parameters, with COASUM.XLT as its template.
				case ReportTypes.AccountsList:
                    viewModel = new AccountListSummaryWorkspaceViewModel(context, dataParms);                    
                    viewModel.ExcelTemplateFilename = "COASUM.XLT";
                    break;
                
                // Only the end of the batch range matters for the detailed accounts list: ToDate
                // becomes ASOFDATE, unwrapped with .Value after the HasValue check, and FromDate
                // is ignored. A batch run whose ToDate is null leaves ASOFDATE as the caller set
                // it.
                case ReportTypes.AccountsListDetail:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate.Value);
                        }
                    }

                    viewModel = new AccountListDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "COADET.XLT";
                    break;
                
                // Account history receives no batch dates at all, so a batch run uses whatever
                // period the caller stored in dataParms.
                case ReportTypes.AccountHistory:
                    viewModel = new AccountHistoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ACCTHIST.XLT";
                    break;

                // The linked accounts report is served by DefaultAccountsListWorkspaceViewModel;
                // the report type and class names differ, so look for this case when tracing which
                // class renders linked accounts.
                case ReportTypes.LinkedAccounts:
                    viewModel = new DefaultAccountsListWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "LINKEDACT.XLT";
                    break;

                // Same rule as the general journal, checked in the other order: ToDate outer,
                // FromDate inner. Either order needs both dates before anything is written, so
                // swapping the checks changes nothing. The nullable values are passed through as
                // they are.
                case ReportTypes.GeneralLedgerSummary:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                            }
                        }
                    }

                    viewModel = new GeneralLedgerSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "GENJRLS.XLT";
                    break;                    
                
                // Like the ledger summary, but a complete batch range also turns on the 13OPTION
                // period-13 flag. The flag sits inside the inner block, so a batch run missing
                // either date gets neither the range nor the flag.
                case ReportTypes.GeneralLedgerDetail:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                                // Period13Options.On is stored as the enum value itself, not cast
                                // to int, unlike the SOURCEJOURNAL and REPORTTYPE writes elsewhere
                                // in this method.
                                ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                            }
                        }
                    }

                    viewModel = new GeneralLedgerDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "GENJRLD.XLT";
                    break;

                // The accrual account transactions view model receives the period-13 value under
                // the key PERIOD rather than 13OPTION, and only for a complete batch range. Other
                // cases put a period type or a date under PERIOD, so the kind of value behind that
                // key depends on which view model reads it.
                case ReportTypes.AccountTransactionDetails:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                                ReportsFactory.SetDataParameter(dataParms, "PERIOD", Period13Options.On);
                            }
                        }
                    }

                    viewModel = new AccountTransactionsAccrualWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ACCTING.XLT";
                    break;

                // The trial balance takes only an end point: ToDate is stored under AsOfPeriod,
                // spelled in mixed case unlike most keys here, so keep the spelling exactly when
                // editing. FromDate is ignored.
                case ReportTypes.TrialBalance:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "AsOfPeriod", dpm.ToDate);
                        }
                    }

                    viewModel = new TrialBalanceWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TRIBAL.XLT";
                    break;

                // A batch balance sheet uses ToDate as ASOFDATE and turns on 13OPTION; both writes
                // depend only on ToDate, so a missing FromDate has no effect. The nullable ToDate
                // is passed as is.
                case ReportTypes.BalanceSheetSummary:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                            ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                        }
                    }

                    viewModel = new BalanceSheetWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "BALSHT.XLT";
                    break;

                // Multi-period balance sheet: a complete batch range is copied as FROMDATE and
                // TODATE with no period-13 flag, unlike the single-date balance sheet cases around
                // it.
                case ReportTypes.BalanceSheetMultiPeriodSpreadsheet:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);                                
                            }
                        }
                    }

                    viewModel = new BalanceSheetMultiPeriodSpreadsheetWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "BALSHTS.XLT";
                    break;

                // Budget variant of the multi-period balance sheet spreadsheet, with identical
                // batch handling; only the view model class and BALSHTBS.XLT differ.
                case ReportTypes.BalanceSheetMultiPeriodBudgetSpreadsheet:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                            }
                        }
                    }

                    viewModel = new BalanceSheetMultiPeriodBudgetSpreadsheetWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "BALSHTBS.XLT";
                    break;

                // Last-year balance sheet analysis stores ToDate under ASOFMONTH instead of
                // ASOFDATE, and sets 13OPTION in the same ToDate-guarded block.
                case ReportTypes.BalanceSheetLastYearAnalysis:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ASOFMONTH", dpm.ToDate);
                            ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                        }
                    }

                    viewModel = new BalanceSheetLastYearAnalysisSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "BALSHTLA.XLT";
                    break;

                // Budget analysis puts ToDate under PERIOD, the key other cases fill with
                // Period13Options or dpm.PeriodType; the period-13 flag here travels separately
                // under 13OPTION.
                case ReportTypes.BalanceSheetBudgetAnalysis:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "PERIOD", dpm.ToDate);
                            ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                        }
                    }

                    viewModel = new BalanceSheetBudgetAnalysisWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "BALSHTBA.XLT";
                    break;

                // The profit and loss summary is handled by
                // ProfitAndLossAccrualWorkspaceViewModel. A complete batch range brings 13OPTION
                // On with it; an incomplete one writes nothing at all.
                case ReportTypes.ProfitAndLossSummary:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                                ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                            }
                        }
                    }

                    viewModel = new ProfitAndLossAccrualWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PL.XLT";
                    break;

                // Unlike the guarded cases above, the dates are copied with no HasValue checks, so
                // a batch run whose FromDate or ToDate is empty passes that empty nullable
                // straight to SetDataParameter for its key.
                case ReportTypes.ProfitAndLossLastYearAnalysis:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    // This check omits dpm, so every batch run of this report gets 13OPTION On,
                    // even one without a DataParamManipulator. Interactive runs skip it and keep
                    // the caller's own period-13 choice.
                    if (isRptBatchOn == true)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                    }

                    viewModel = new ProfitAndLossLastYearAnalysisWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLLYA.XLT";
                    break;

                // Budget profit and loss analysis copies the batch range unguarded, like the
                // last-year analysis, but sets no period-13 flag.
                case ReportTypes.ProfitAndLossBudgetAnalysis:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ProfitAndLossBudgetWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLBA.XLT";
                    break;

                // Year-to-date profit and loss uses the same two steps as the last-year analysis:
                // unguarded batch dates when dpm exists, then 13OPTION On for any batch run.
                case ReportTypes.ProfitAndLossYearToDate:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    if (isRptBatchOn == true)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                    }

                    viewModel = new ProfitAndLossYearToDateWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLYTD.XLT";
                    break;

                // Last-year profit and loss repeats that two-step batch pattern with its own view
                // model and PLLY.XLT.
                case ReportTypes.ProfitAndLossLastYear:   
                    if (isRptBatchOn == true && dpm != null)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    if (isRptBatchOn == true)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                    }

                    viewModel = new ProfitAndLossLastYearWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLLY.XLT";
                    break;

                // Percentage-of-sales profit and loss analysis, same batch pattern again:
                // unguarded dates, then 13OPTION whenever isRptBatchOn is true.
                case ReportTypes.ProfitAndLossPercentageSalesAnalysis:   
                    if (isRptBatchOn == true && dpm != null)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    if (isRptBatchOn == true)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                    }

                    viewModel = new ProfitAndLossPercentSalesAnalysisWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLSA.XLT";
                    break;

                // Multi-period profit and loss spreadsheet: unguarded batch dates only, with no
                // period-13 flag.
                case ReportTypes.ProfitAndLossMultiPeriodSpreadsheet:    
                    if (isRptBatchOn == true && dpm != null)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ProfitAndLossMultiPeriodSpreadsheetWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLS.XLT";
                    break;

                // Budget spreadsheet variant with the same batch handling as the multi-period
                // spreadsheet above.
                case ReportTypes.ProfitAndLossMultiPeriodBudgetSpreadsheet:  
                    if (isRptBatchOn == true && dpm != null)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ProfitAndLossMultiPeriodBudgetSpreadsheetWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLBS.XLT";
                    break;

                // Cash-basis account transactions need both batch dates before the range is
                // copied, and pass .Value rather than the nullable.
                case ReportTypes.AccountTransactionCashDetails:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    // Unlike the accrual variant, where PERIOD is written only with a complete
                    // batch range, this write sits outside the batch block and reaches every run
                    // of the cash report, interactive ones included.
                    ReportsFactory.SetDataParameter(dataParms, "PERIOD", Period13Options.On);
                    viewModel = new AccountTransactionsCashWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ACCTCASH.XLT";
                    break;

                // Cash-basis profit and loss copies the batch range without HasValue checks and
                // writes no period flag.
                case ReportTypes.ProfitAndLossCashBasis:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ProfitAndLossCashWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PLC.XLT";
                    break;

                // The card action log is built by CardContactLogWorkspaceViewModel; batch runs
                // supply an unguarded date range.
                case ReportTypes.CardActionLog:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new CardContactLogWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CLOG.XLT";
                    break;

                // Card list summary takes no batch dates and uses CFSUM.XLT.
                case ReportTypes.CardList:
                    viewModel = new CardListSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CFSUM.XLT";
                    break;

                // Card list detail likewise takes no batch dates.
                case ReportTypes.CardListDetail:
                    viewModel = new CardListDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CFDET.XLT";
                    break;

                // Payables exceptions reconciliation: a batch run sets ASOFDATE from ToDate
                // without a HasValue check, so an empty ToDate is passed through; FromDate is not
                // used.
                case ReportTypes.ExceptionsPayablesReconciliation:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new ExceptionsPayablesReconciliationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "APEXCEPT.XLT";
                    break;

                // Payroll liabilities exceptions: same unguarded as-of date from ToDate.
                case ReportTypes.ExceptionsPayrollLiabilitiesReconciliation:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new ExceptionsPayrollLiabilitiesReconciliationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PRAEXCEPT.XLT";
                    break;

                // Receivables exceptions: same unguarded as-of date from ToDate.
                case ReportTypes.ExceptionsReceivablesReconciliation:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new ExceptionsReceivablesReconciliationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "AREXCEPT.XLT";
                    break;

                // Tax code reconciliation exceptions take a range rather than an as-of date,
                // copied without HasValue checks.
                case ReportTypes.ExceptionsTaxCodeReconciliation:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ExceptionsTaxCodeReconciliationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TCRE.XLT";
                    break;

                // Inventory value exceptions: unguarded as-of date from ToDate.
                case ReportTypes.ExceptionsInventoryValueReconciliation:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new ExceptionsInventoryValueReconciliationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "INEXCEPT.XLT";
                    break;

                // Future-dated transaction exceptions: unguarded as-of date from ToDate.
                case ReportTypes.ExceptionsFutureDatedTransactions:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }
                    
                    viewModel = new ExceptionsFutureDatedTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "FDEXCEPT.XLT";
                    break;

                // Prepaid transaction exceptions take a range, copied unguarded.
                case ReportTypes.ExceptionsPrepaidTransactions:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ExceptionsPrepaidTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PPEXCEPT.XLT";
                    break;

                // Deposit transaction exceptions take a range, copied unguarded.
                case ReportTypes.ExceptionsDepositTransactions:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ExceptionsDepositTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "DPSEXCEPT.XLT";
                    break;

                // Category list takes no batch parameters.
                case ReportTypes.CategoryList:
                    viewModel = new CategoryListWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CATELIST.XLT";
                    break;

                // Job budget history takes no batch parameters, so it relies on the caller's
                // dataParms.
                case ReportTypes.JobBudgetHistory:
                    viewModel = new JobsBudgetHistoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "asjobdet.XLT";
                    break;

                // Job history takes no batch parameters either.
                case ReportTypes.JobHistory:
                    viewModel = new JobsHistoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBHIST.XLT";
                    break;

                // GST sales-tax summary: the batch block copies dates only when dpm exists, but
                // writes P13 On for every batch run. GST cases use the key P13 where most other
                // reports use 13OPTION.
                case ReportTypes.GSTSummarySalesTax:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        // Placed outside the dpm check, so a batch run without a
                        // DataParamManipulator still gets P13 On.
                        ReportsFactory.SetDataParameter(dataParms, "P13", Period13Options.On);
                    }

                    viewModel = new GstSummaryAccrualWorkspaceViewModel(context, dataParms);
                    // The template depends on the compliance region: NZ gives SALTXSA.XLT and IRE
                    // gives VATS.XLT. There is no default branch, so for any other region this
                    // method assigns no template and the view model keeps its own value.
                    switch (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion)
                    {
                        case ComplianceRegion.NZ:
                            viewModel.ExcelTemplateFilename = "SALTXSA.XLT";
                            break;
                        case ComplianceRegion.IRE:
                            viewModel.ExcelTemplateFilename = "VATS.XLT";
                            break;
                    }

                    break;

                // Cash-basis GST summary: same batch handling and region switch as the sales-tax
                // summary, with SALTXSCA.XLT for NZ and VATSC.XLT for IRE.
                case ReportTypes.GSTSummaryCash:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "P13", Period13Options.On);
                    }

                    viewModel = new GstSummaryCashWorkspaceViewModel(context, dataParms);
                    switch (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion)
                    {
                        case ComplianceRegion.NZ:
                            viewModel.ExcelTemplateFilename = "SALTXSCA.XLT";
                            break;
                        case ComplianceRegion.IRE:
                            viewModel.ExcelTemplateFilename = "VATSC.XLT";
                            break;
                    }

                    break;

                // Accrual GST detail, same batch pattern; NZ maps to SALTXD.XLT and IRE to
                // VATD.XLT, and other regions get no template here.
                case ReportTypes.GSTDetailSalesTax:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "P13", Period13Options.On);
                    }

                    viewModel = new GstDetailAccrualWorkspaceViewModel(context, dataParms);
                    switch (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion)
                    {
                        case ComplianceRegion.NZ:
                            viewModel.ExcelTemplateFilename = "SALTXD.XLT";
                            break;
                        case ComplianceRegion.IRE:
                            viewModel.ExcelTemplateFilename = "VATD.XLT";
                            break;
                    }

                    break;

                // Cash-basis GST detail differs from the other GST cases: P13 is written only
                // inside the both-dates block, so a batch run missing a date, or without dpm, gets
                // no P13 at all.
                case ReportTypes.GSTDetailCash:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.ToDate.HasValue)
                        {
                            if (dpm.FromDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "P13", Period13Options.On);
                            }
                        }
                    }

                    viewModel = new GstDetailCashWorkspaceViewModel(context, dataParms);
                    // NZ gives SALTXDC.XLT and IRE gives VATDC.XLT; any other region leaves the
                    // template unassigned by this method.
                    switch (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion)
                    {
                        case ComplianceRegion.NZ:
                            viewModel.ExcelTemplateFilename = "SALTXDC.XLT";
                            break;
                        case ComplianceRegion.IRE:
                            viewModel.ExcelTemplateFilename = "VATDC.XLT";
                            break;
                    }

                    break;

                // Tax amount variance: unguarded batch range.
                case ReportTypes.TaxAmountVariance:   
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new TaxAmountVarianceWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TAMVAR.XLT";
                    break;

                // Tax code list has no batch parameters.
                case ReportTypes.TaxCodeList:
                    viewModel = new TaxCodeListWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TXCODLST.XLT";
                    break;

                // Cash tax code exceptions: unguarded batch range.
                case ReportTypes.TaxCodeExceptionsCashDetails:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new TaxCodeExceptionsCashWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TCECT.XLT";
                    break;

                // Invoice tax code exceptions also write DEFAULTTAXCODETYPE as
                // TaxCodeTypes.AllTaxCodes cast to int for every batch run, with or without dpm;
                // interactive runs keep the caller's choice.
                case ReportTypes.TaxCodeExceptionsInvoiceDetails:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "DEFAULTTAXCODETYPE", (int)TaxCodeTypes.AllTaxCodes);
                    }

                    viewModel = new TaxCodeExceptionsInvoiceWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TCEIT.XLT";
                    break;

                // Posted transaction tax codes: a batch run sets SOURCEJOURNAL to Inventory even
                // when dpm is null, while interactive runs keep whatever journal the caller
                // selected.
                case ReportTypes.TransactionTaxCodesPosted: 
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.Inventory);
                    }

                    viewModel = new TransactionTaxCodesWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TTXCDS.XLT";
                    break;

                // Tax information reconciliation summary: dates when dpm exists, 13OPTION On for
                // any batch run.
                case ReportTypes.TaxInformationReconciliationSummary:   
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                    }

                    viewModel = new TaxInformationReconciliationSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TAXRECS.XLT";
                    break;

                // The reconciliation detail counterpart has identical batch handling.
                case ReportTypes.TaxInformationReconciliationDetail:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                    }

                    viewModel = new TaxInformationReconciliationDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TAXRECD.XLT";
                    break;

                // GST paid adjustments follow the GST pattern, with P13 written for every batch
                // run.
                case ReportTypes.GSTPaidAdjustment:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "P13", Period13Options.On);
                    }

                    viewModel = new GstPaidAdjustmentWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAIDADJ.XLT";
                    break;

                // GST collected adjustments, handled the same way as paid adjustments.
                case ReportTypes.GSTCollectedAdjustment:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "P13", Period13Options.On);
                    }

                    viewModel = new GstCollectedAdjustmentWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "COLLADJ.XLT";
                    break;

                // GST debit and credit notes detail, same GST batch pattern.
                case ReportTypes.GSTDetailDebitNotesAndCreditNotes:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "P13", Period13Options.On);
                    }

                    viewModel = new GstDetailDebitNotesAndCreditNotesWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "DEBCRED.XLT";
                    break;

                // Bank register: unguarded batch range.
                case ReportTypes.BankingBankRegister:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new BankRegisterWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CHKBKREG.XLT";
                    break;

                // Deposit slip: unguarded batch range.
                case ReportTypes.BankingDepositSlip:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new BankDepositSlipWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "DEPSLIP.XLT";
                    break;

                // Undeposited funds are reported as of ToDate, written without a HasValue check.
                case ReportTypes.BankingUndepositedFunds:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new UndepositedFundsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "UNDEPFND.XLT";
                    break;

                // Electronic payments register: unguarded batch range; its view model class name
                // has no Workspace part.
                case ReportTypes.BankingElectronicPaymentsRegister:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new ElectronicPaymentsViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ELPAYREG.XLT";
                    break;

                // Unprocessed electronic payments write ASOFDATE only when ToDate has a value,
                // passing .Value.
                case ReportTypes.BankingUnprocessedElectronicPayments:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate.Value);
                        }
                    }

                    viewModel = new UnprocessedElectronicPaymentsViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "UNEPAY.XLT";
                    break;

                // Bank reconciliation: unguarded ASOFDATE from ToDate.
                case ReportTypes.BankingReconciliation:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new ReconciliationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "RECONCIL.XLT";
                    break;

                // Statement of cash flow: unguarded batch range.
                case ReportTypes.BankingStatementOfCashFlow:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new StatementOfCashFlowWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CASHFLWSTAT.XLT";
                    break;

                // Checkbook journal: both batch dates required, then the shared journal view model
                // selected by SourceJournalTypes.Checkbook, written for every run.
                case ReportTypes.CheckbookJournal:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.Checkbook);
                    viewModel = new TransactionJournalWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CDJRNL.XLT";
                    break;

                // Cash receipts journal: same handling, selected by SourceJournalTypes.Deposit.
                case ReportTypes.CashReceiptsJournal:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.Deposit);
                    viewModel = new TransactionJournalWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CRJRNL.XLT";
                    break;

                // Category activity details: unguarded batch range.
                case ReportTypes.CategoriesActivityDetails:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new CategoriesActivityDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CATACTD.XLT";
                    break;

                // Category transactions: a batch run writes dates only when dpm exists, but writes
                // PERIOD On, SOURCEJOURNAL NoSource and CONSOLIDATED false whenever isRptBatchOn
                // is true. Interactive runs get none of these three, so the caller's own filters
                // apply.
                case ReportTypes.CategoryTransactions:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            // Set the view model parameters.
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "PERIOD", Period13Options.On);
                        ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.NoSource);
                        ReportsFactory.SetDataParameter(dataParms, "CONSOLIDATED", false);
                    }
                    
                    viewModel = new CategoryTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CATTRANS.XLT";
                    break;

                // Category profit and loss: unguarded batch range.
                case ReportTypes.CategoriesProfitAndLoss:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new CategoriesProfitAndLossWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CATPL.XLT";
                    break;

                // Category balance sheet: unguarded ASOFDATE from ToDate.
                case ReportTypes.CategoriesBalanceSheet:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new CategoriesBalanceSheetWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CATBS.XLT";
                    break;

                // Category general ledger summary: unguarded batch range.
                case ReportTypes.CategoriesGeneralLedgerSummary:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new CategoriesGeneralLedgerSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CATTBSD.XLT";
                    break;

                // Category general ledger detail: unguarded batch range.
                case ReportTypes.CategoriesGeneralLedgerDetail:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new CategoriesGeneralLedgerDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CATTBSD.XLT";
                    break;

                // Job budget analysis takes no batch parameters.
                case ReportTypes.JobsBudgetAnalysis:
                    viewModel = new JobBudgetAnalysisWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBBA.XLT";
                    break;

                // Job list takes no batch parameters.
                case ReportTypes.JobsList:
                    viewModel = new JobListWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBLIST.XLT";
                    break;

                // Job reimbursable expenses take no batch parameters.
                case ReportTypes.JobsReimbursableExpenses:
                    viewModel = new JobReimbursableExpensesWorkSpaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBREEXP.XLT";
                    break;

                // Job activity summary: unguarded batch range, then the FilterPropertyProvider
                // entry is removed before construction.
                case ReportTypes.JobsActivitySummary:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    // Removed before the constructor runs, so this view model is built from a
                    // collection without that entry. The removal is made on the same collection
                    // object the caller passed in.
                    dataParms.Remove("FilterPropertyProvider");
                    viewModel = new JobActivitySummaryViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBACTS.XLT";
                    break;

                // Job activity detail repeats the summary's handling, including the removal before
                // construction.
                case ReportTypes.JobsActivityDetail:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }


                    dataParms.Remove("FilterPropertyProvider");
                    viewModel = new JobActivityDetailViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBACTD.XLT";
                    break;

                // Job transactions: batch runs get SOURCEJOURNAL NoSource even without dpm, while
                // the dates need dpm.
                case ReportTypes.JobTransactions:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.NoSource);
                    }

                    viewModel = new JobTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBINQ.XLT";
                    break;

                // Job cash exceptions: unguarded batch range.
                case ReportTypes.JobExceptionsCashDetails:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new JobExceptionsCashWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBCASHE.XLT";
                    break;

                // Job invoice exceptions: unguarded batch range.
                case ReportTypes.JobExceptionsInvoiceDetails:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new JobExceptionsInvoiceWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBINVEX.XLT";
                    break;

                // Job profit and loss: dates when dpm exists, 13OPTION On for any batch run.
                case ReportTypes.JobProfitAndLoss:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                    }

                    viewModel = new JobProfitAndLossWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "JOBPL.XLT";
                    break;

                // Network user audits use UserAuditSummaryWorkspaceViewModel with SESSION.XLT and
                // no batch handling.
                case ReportTypes.NetworkUserAudits:
                    viewModel = new UserAuditSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SESSION.XLT";
                    break;

                // Currency list takes no batch dates.
                case ReportTypes.CurrencyList:      
                    viewModel = new CurrencyListWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CURLST.XLT";
                    break;

                // Card addresses take no batch dates.
                case ReportTypes.CardAddresses:
                    viewModel = new CardAddressesWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ADDLST.XLT";
                    break;

                // Card identifiers take no batch dates.
                case ReportTypes.CardIdentifiers:
                    viewModel = new CardIdentifierWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "IDS.XLT";
                    break;

                // Card transactions: PERIOD On for any batch run, dates only when dpm exists.
                case ReportTypes.CardTransactions:
                    if (isRptBatchOn == true)
                    {
                        if (dpm != null)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }

                        ReportsFactory.SetDataParameter(dataParms, "PERIOD", Period13Options.On);
                    }

                    viewModel = new CardTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "CFINQ.XLT";
                    break;

                // GIS card list: no batch handling.
                case ReportTypes.CardGISList:
                    viewModel = new CardGISListWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "GISCF.XLT";
                    break;

                // No template is assigned for the company data auditor summary, and no batch
                // parameters are written.
                case ReportTypes.CompanyDataAuditorSummaryList:
                    viewModel = new CompanyDataAuditorSummaryWorkspaceViewModel(context, dataParms);
                    break;

                // Inventory journal: both batch dates required, then the shared journal view model
                // selected by SourceJournalTypes.Inventory, written for every run.
                case ReportTypes.InventoryJournal:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.Inventory);
                    viewModel = new TransactionJournalWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "INVJRNL.XLT";
                    break;

                // Payroll deduction category list: no batch handling and no template line.
                case ReportTypes.PayrollDeductionCategoryList:
                    viewModel = new PayrollDeductionCategoryListWorkspaceViewModel(context, dataParms);
                    break;
                // Pay run verification and pay verification use different view models but the same
                // PRVER.XLT template.
                case ReportTypes.PayRunVerificationList:
                    viewModel = new PayRunVerificationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PRVER.XLT";
                    break;

                case ReportTypes.PayVerificationList:
                    viewModel = new PayVerificationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PRVER.XLT";
                    break;
                // Pay run activity summary: no batch handling.
                case ReportTypes.PayrunActivitySummary:
                    viewModel = new PayrunActivityWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYSUM.XLT";
                    break;
                // Employee activity summary: unguarded batch range, then a template chosen by
                // compliance region.
                case ReportTypes.EmployeesActivitySummary:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new EmployeesActivitySummaryWorkspaceViewModel(context, dataParms);
                    // NZ maps to PAYACTSX.XLT, UK and IE both to PAYACTSU.XLT, SA to PAYACTS.XLT;
                    // any other region leaves the switch with no template assigned here.
                    switch (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion)
                    {
                        case ComplianceRegion.NZ:
                            viewModel.ExcelTemplateFilename = "PAYACTSX.XLT";
                            break;
                        case ComplianceRegion.UK:
                            viewModel.ExcelTemplateFilename = "PAYACTSU.XLT";
                            break;
                        case ComplianceRegion.IE:
                            viewModel.ExcelTemplateFilename = "PAYACTSU.XLT";
                            break;
                        case ComplianceRegion.SA:
                            viewModel.ExcelTemplateFilename = "PAYACTS.XLT";
                            break;
                    }

                    break;

                // Employee activity detail: unguarded batch range, single template.
                case ReportTypes.EmployeesActivityDetail:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new EmployeesActivityDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYCATD.XLT";
                    break;

                // Payroll advice list: unguarded batch range.
                case ReportTypes.EmployeesPayrollAdviceList:
                    if (isRptBatchOn == true && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new EmployeesPayrollAdviceListWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PRADV.XLT";
                    break;
                // Employment details: no batch handling and no template.
                case ReportTypes.EmploymentDetails:
                    viewModel = new EmploymentDetailsWorkspaceViewModel(context, dataParms);
                    break;
                // Payroll timesheet uses an if/else rather than a switch, so a template is always
                // assigned: TIMESHT.XLT for NZ and TIMESHTTB.XLT for every other region.
                case ReportTypes.PayrollTimesheet:
                    viewModel = new PayrollTimesheetWorkspaceViewModel(context, dataParms);
                    if (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion == ComplianceRegion.NZ)
                    {
                        viewModel.ExcelTemplateFilename = "TIMESHT.XLT";
                    }
                    else
                    {
                        viewModel.ExcelTemplateFilename = "TIMESHTTB.XLT";
                    }
                    break;
                // Unprocessed timesheets need both batch dates and pass .Value. From here the
                // condition drops the == true comparison used earlier; the meaning is the same.
                case ReportTypes.PayrollTimesheetUnprocessed:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new PayrollTimesheetUnprocessedWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "UNPROCTSTB.XLT";
                    break;
                // Superannuation advice summary: both batch dates required, .Value passed.
                case ReportTypes.EmployeeSuperannuationAdviceSummary:

                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new EmployeeSuperannuationAdviceSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPEREAS.XLT";
                    break;
                // Employee register summary: unguarded batch range and a region-dependent
                // template.
                case ReportTypes.EmployeeRegisterSummary:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new EmployeeRegisterSummaryWorkspaceViewModel(context, dataParms);
                    // NZ gives PAYREGSX.XLT, IE and UK give PAYREGSU.XLT, SA gives PAYREGS.XLT;
                    // other regions are left unassigned here.
                    switch (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion)
                    {
                        case ComplianceRegion.NZ:
                            viewModel.ExcelTemplateFilename = "PAYREGSX.XLT";
                            break;
                        case ComplianceRegion.IE:
                            viewModel.ExcelTemplateFilename = "PAYREGSU.XLT";
                            break;
                        case ComplianceRegion.UK:
                            viewModel.ExcelTemplateFilename = "PAYREGSU.XLT";
                            break;
                        case ComplianceRegion.SA:
                            viewModel.ExcelTemplateFilename = "PAYREGS.XLT";
                            break;
                    }

                    break;

                // Register detail also copies dpm.PeriodType into PERIOD, unguarded like the two
                // dates.
                case ReportTypes.EmployeeRegisterDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        ReportsFactory.SetDataParameter(dataParms, "PERIOD", dpm.PeriodType);
                    }

                    viewModel = new EmployeeRegisterDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYREGD.XLT";
                    break;

                // Superannuation accrual by category: unguarded batch range.
                case ReportTypes.SuperannuationAccrualByCategory:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new SuperannuationAccrualByCategoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPERCAT.XLT";
                    break;

                // Superannuation accrual by fund summary: unguarded batch range.
                case ReportTypes.SuperannuationAccrualByFundSummary:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new SuperannuationAccrualByFundSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPERAFS.XLT";
                    break;

                // Superannuation accrual by fund detail: unguarded batch range.
                case ReportTypes.SuperannuationAccrualByFundDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new SuperannuationAccrualByFundDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPERAFD.XLT";
                    break;

                // Superannuation employee advice detail: unguarded batch range.
                case ReportTypes.SuperannuationEmployeeAdviceDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new SuperannuationEmployeeAdviceDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPEREAD.XLT";
                    break;

                // Superannuation payments by employee: unguarded batch range.
                case ReportTypes.SuperannuationPaymentsByEmployee:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new SuperannuationPaymentsByEmployeeViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPERPAY1.XLT";
                    break;

                // Superannuation payments by fund: unguarded batch range.
                case ReportTypes.SuperannuationPaymentsByFund:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new SuperannuationPaymentsByFundViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPERPAY2.XLT";
                    break;
                // This second superannuation advice summary type builds the same view model with
                // the same template as EmployeeSuperannuationAdviceSummary, but with no batch
                // handling, so it relies entirely on the caller's dates.
                case ReportTypes.EmployeeSuperannuationAdviceSummary2:
                    viewModel = new EmployeeSuperannuationAdviceSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUPEREAS.XLT";
                    break;
                // Standard pay details: no batch handling.
                case ReportTypes.StandarPayDetails:
                    viewModel = new StandardPayDetailsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PRRECURTRAN.XLT";
                    break;
                // Payroll category transactions: unguarded batch range.
                case ReportTypes.PayrollCategoryTransactions:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new PayrollCategoryTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYCATIQ.XLT";
                    break;
                // Payroll category summary writes PERIOD from dpm.PeriodType alongside the dates,
                // all three only when both dates exist.
                case ReportTypes.PayrollCategorySummary:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "PERIOD", dpm.PeriodType);
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new PayrollCategorySummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYSUM.XLT";
                    break;
                // State payroll tax: unguarded batch range.
                case ReportTypes.StatePayrollTax:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                    }

                    viewModel = new StatePayrollTaxWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PTAX.XLT";
                    break;
                // Entitlement balance detail: both batch dates required, .Value passed; the
                // summary, payroll journal and liability cases below follow the same rule.
                case ReportTypes.EntitlementBalanceDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new EntitlementBalanceDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "EBD.XLT";
                    break;
                // Entitlement balance summary: both dates required.
                case ReportTypes.EntitlementBalanceSummary:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new EntitlementBalanceSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "EBS.XLT";
                    break;
                // Payroll journal: both dates required; it has its own view model, not the shared
                // transaction journal one.
                case ReportTypes.PayrollJournal:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new PayrollJournalWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYJRNL.XLT";
                    break;
                // Payroll liabilities by category: both dates required.
                case ReportTypes.PayrollLiabilitiesbyCategory:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new PayrollLiabilitiesByCategoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYLIAB.XLT";
                    break;
                // Liabilities pay register detail: both dates required.
                case ReportTypes.LiabilitiesPayRegisterDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new LiabilitiesPayRegisterDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYLREGDET.XLT";
                    break;
                // Payroll amount by category: both dates required.
                case ReportTypes.PayrollAmountbyCategory:
                    if (isRptBatchOn && dpm != null)
                    {

                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new PayrollAmountByCategoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PTAXCAT.XLT";
                    break;
                // Payment summaries verification: no batch handling.
                case ReportTypes.PaymentSummariesVerificationList:
                    viewModel = new PaymentSummariesVerificationWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAYSUMVER.XLT";
                    break;
                // Item purchase summary: both batch dates required; STATUS is written for every
                // run, not only batch runs.
                case ReportTypes.ItemPurchaseSummary:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    // Status 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new ItemPurchaseSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PURITMS.XLT";
                    break;
                // Item purchase detail: handled like the summary, STATUS included.
                case ReportTypes.ItemPurchaseDetail:    
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    // Status 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new ItemPurchaseDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PURITMD.XLT";
                    break;
                // Multi-period item purchase analysis writes no STATUS, unlike the item purchase
                // summary and detail.
                case ReportTypes.ItemAnalysePurchasesMultiPeriod:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new ItemAnalysePurchasesMultiPeriodWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ZPURITS.XLT";
                    break;
                // Supplier purchase summary: both dates required, STATUS for every run.
                case ReportTypes.SupplierPurchaseSummary: 
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    // Status 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new SupplierPurchaseSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PURVENDS.XLT";
                    break;
                // Multi-period supplier purchase summary: same handling as the summary.
                case ReportTypes.SupplierPurchaseSummaryMultiPeriod:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);                                
                            }
                        }
                    }

                    // Status 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new SupplierPurchaseSummaryMultiPeriodWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PURVENDSMC.XLT";
                    break;
                // Supplier purchase detail: both dates required, STATUS for every run.
                case ReportTypes.SupplierPurchaseDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    // Status 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new SupplierPurchaseDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PURVENDD.XLT";
                    break;
                // Multi-period supplier purchase detail: same handling as the detail.
                case ReportTypes.SupplierPurchaseDetailMultiPeriod:                    
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }
                    
                    // Status 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new SupplierPurchaseDetailMultiPeriodWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PURVENDDMC.XLT";
                    break;
                // Supplier purchase analysis: both dates required; the template is ZPURCHV.XLT for
                // IRE and ZPURV.XLT for every other region, so one is always set.
                case ReportTypes.SupplierAnalysePurchases: 
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);                                
                            }
                        }
                    }

                    viewModel = new SupplierAnalysePurchasesWorkspaceViewModel(context, dataParms);
                    if (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion == ComplianceRegion.IRE)
                    {
                        viewModel.ExcelTemplateFilename = "ZPURCHV.XLT";
                    }
                    else
                    {
                        viewModel.ExcelTemplateFilename = "ZPURV.XLT";
                    }

                    break;
                // The financial-year comparison stores the batch range under SELECTED_FROMDATE and
                // SELECTED_TODATE rather than FROMDATE and TODATE; the customer, sales person,
                // item and activity FY comparison cases use the same pair.
                case ReportTypes.SupplierAnalysePurchasesFYComparison:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "SELECTED_FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "SELECTED_TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new SupplierAnalysePurchasesFYComparisonWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ZPURVLY.XLT";
                    break;
                // Multi-period supplier purchase analysis: both dates required, plain FROMDATE and
                // TODATE.
                case ReportTypes.SupplierAnalysePurchasesMultiPeriod:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new SupplierAnalysePurchasesMultiPeriodWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ZPURVS.XLT";
                    break;
                // Supplier ledger: both dates required.
                case ReportTypes.SupplierLedger:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new SupplierLedgerWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "VENDLDGR.XLT";
                    break;
                // Purchase register detail: both dates required.
                case ReportTypes.PurchaseRegisterDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);                                
                            }
                        }
                    }

                    viewModel = new PurchaseRegisterDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PRALL.XLT";
                    break;
                // Purchase register open item receipts: both dates required.
                case ReportTypes.PurchaseRegisterOpenItemReceipts:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new PurchaseRegisterOpenItemReceiptsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PRITEMR.XLT";
                    break;
                // Purchase history by supplier: no batch handling.
                case ReportTypes.PurchaseHistoryBySupplier:
                    viewModel = new PurchaseHistoryBySupplierWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PURHISV.XLT";
                    break;
                // Purchase bill transactions has its own view model but still writes
                // SOURCEJOURNAL, with the Checkbook value, for every run.
                case ReportTypes.PurchaseBillTransactions:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.Checkbook);
                    viewModel = new PurchaseBillTransactionsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "POINQ.XLT";
                    break;
                // Purchase bill journal: both dates required, then the shared journal view model
                // selected by SourceJournalTypes.Purchase.
                case ReportTypes.PurchaseBillJournal:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }
                    
                    ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.Purchase);
                    viewModel = new TransactionJournalWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "PAPJRNL.XLT";
                    break;
                // Supplier payment history: both dates required.
                case ReportTypes.SupplierPaymentHistory:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new SupplierPaymentsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "VDRPYT.XLT";
                    break;
                // Supplier payment history grouped by supplier: both dates required.
                case ReportTypes.SupplierPaymentHistoryGroupedBySupplier:
                    if(isRptBatchOn && dpm != null)
                    {
                        if(dpm.FromDate.HasValue)
                        {
                            if(dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new SupplierPaymentHistoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "VDRPYH.XLT";
                    break;
                // Payables ageing summary: unguarded ASOFDATE from ToDate.
                case ReportTypes.PayablesAgeingSummary: 
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }
                    
                    viewModel = new PayablesAgeingSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "AGEDAPS.XLT";
                    break;
                // Payables ageing detail: unguarded ASOFDATE from ToDate.
                case ReportTypes.PayablesAgeingDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new PayablesAgeingDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "AGEDAPD.XLT";
                    break;
                // Payables reconciliation summary: unguarded ASOFDATE.
                case ReportTypes.PayablesReconciliationSummary:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }

                    viewModel = new PayablesReconciliationSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "APRECONS.XLT";
                    break;
                // Multicurrency payables reconciliation summary: unguarded ASOFDATE.
                case ReportTypes.PayablesReconciliationSummaryMulticurrency:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }
                    
                    viewModel = new PayablesReconciliationSummaryMulticurrencyWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "APRECONSMC.XLT";
                    break;
                // Payables reconciliation detail: unguarded ASOFDATE.
                case ReportTypes.PayablesReconciliationDetail:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }
                    
                    viewModel = new PayablesReconciliationDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "APRECOND.XLT";
                    break;
                // Multicurrency payables reconciliation detail: unguarded ASOFDATE.
                case ReportTypes.PayablesReconciliationDetailMulticurrency:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }
                    
                    viewModel = new PayablesReconciliationDetailMulticurrencyWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "APRECONDMC.XLT";
                    break;
                // Payables summary with tax: unguarded ASOFDATE.
                case ReportTypes.PayablesSummaryWithTax:
                    if (isRptBatchOn && dpm != null)
                    {
                        // Set the view model parameters.
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }
                    
                    viewModel = new PayablesSummaryWithTaxWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SUMWTAX.XLT";
                    break;
                // Here the view model is constructed and its template set before the batch dates
                // are written into dataParms; the other cases write their parameters first.
                case ReportTypes.ReportablePaymentsWarning:
                    viewModel = new ReportablePaymentsWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "TPARD.XLT";
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }
                    break;
                // The multi-period sales item analysis is built by
                // ItemAnalyseSalesWorkspaceViewModel with ZSALIT.XLT; the
                // ItemAnalyseSalesMultiPeriod case further down uses a different class.
                case ReportTypes.SalesItemAnalysisMultiPeriod:
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    viewModel = new ItemAnalyseSalesWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ZSALIT.XLT";
                    break;
                // Item sale summary: both dates required, STATUS for every run.
                case ReportTypes.ItemSaleSummary: 
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    // Status of 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new ItemSaleSummaryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SALITMS.XLT";
                    break;
                // Item sale detail: both dates required, STATUS for every run.
                case ReportTypes.ItemSaleDetail: 
                    if (isRptBatchOn && dpm != null)
                    {
                        if (dpm.FromDate.HasValue)
                        {
                            if (dpm.ToDate.HasValue)
                            {
                                ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                                ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                            }
                        }
                    }

                    // Status of 4 is posted.
                    ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                    viewModel = new ItemSaleDetailWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "SALITMD.XLT";
                    break;

               // The template name is set explicitly to an empty string rather than left
               // unassigned; there is no batch handling.
               case ReportTypes.SalesOnlineInvoicePayment:
                     viewModel = new SalesOnlineInvoicePaymentWorkspaceViewModel(context, dataParms);
                     viewModel.ExcelTemplateFilename = string.Empty;
                     break;

            // Customer payments: both dates required, nullable values passed.
            case ReportTypes.SalesCustomerPayment: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                viewModel = new SalesCustomerPaymentWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "CUSTPYSP.XLT";
                break;
           // Customer payments on closed invoices: both dates required.
           case ReportTypes.CustomerPaymentClosedInvoices: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
               
                viewModel = new CustomerPaymentClosedInvoicesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "CUSTPYH.XLT";
                break;
            // Multicurrency closed invoice payments: both dates required.
            case ReportTypes.CustomerPaymentClosedInvoicesMulticurrency: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new CustomerPaymentClosedInvoicesMulticurrencyWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "CUSTPYHMC.XLT";
                break;
             // Customer reimbursable expenses: no batch handling.
             case ReportTypes.CustomerReimbursableExpensesSales:
                     viewModel = new CustomerReimbursableExpensesWorkspaceViewModel(context, dataParms);
                     viewModel.ExcelTemplateFilename = "CUSTREXP.XLT";
                    break;
             // Customer ledger: both dates required.
             case ReportTypes.CustomerLedgerSales: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new CustomerLedgerWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "CUSTLDGR.XLT";
                break;
            // Customer sale summary: both dates required, .Value passed, STATUS for every run.
            case ReportTypes.CustomerSaleSummary: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                        }
                    }
                }

                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new CustomerSaleSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALCUSTS.XLT";
                break;
            // Multicurrency customer sale summary: same handling.
            case ReportTypes.CustomerSaleSummaryMulticurrency: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                        }
                    }
                }

                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new CustomerSaleSummaryMultiCurrencyWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALCUSTSMC.XLT";
                break;
            // Customer sale detail: both dates required, STATUS for every run.
            case ReportTypes.CustomerSaleDetail: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                        }
                    }
                }

                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new CustomerSaleDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALCUSTD.XLT";
                break;
            // Multicurrency customer sale detail: same handling.
            case ReportTypes.CustomerSaleDetailMulticurrency: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                        }
                    }
                }

                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new CustomerSaleDetailMulticurrencyWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALCUSTDMC.XLT";
                break;
            // Sales person sale summary: both dates required, STATUS for every run.
            case ReportTypes.SalesPersonSaleSummary: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                        }
                    }
                }

                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new SalesPersonSaleSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALSPS.XLT";
                break;
            // Sales person sale detail: same handling.
            case ReportTypes.SalesPersonSaleDetail: 
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                        }
                    }
                }

                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new SalesPersonSaleDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALSPD.XLT";
                break;
            // Customer sales analysis: both dates required; the template is picked inline,
            // ZSALEC.XLT for IRE and ZSALC.XLT otherwise, so one is always set.
            case ReportTypes.CustomerAnalyseSales:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new CustomerAnalyseSalesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion == VALNEVIK.Huxley.API.Configuration.ComplianceRegion.IRE) ? "ZSALEC.XLT" : "ZSALC.XLT";
                
                break;
            // Sales person analysis: ZSALESP.XLT for IRE, ZSALSP.XLT otherwise.
            case ReportTypes.SalesPersonAnalyseSales:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new SalesPersonAnalyseSalesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = (DataModelsService.RFDataViewModelFactory.ProductProfile.ComplianceRegion == VALNEVIK.Huxley.API.Configuration.ComplianceRegion.IRE) ? "ZSALESP.XLT" : "ZSALSP.XLT";
                break;
            // Customer FY comparison: batch range under the SELECTED_ keys.
            case ReportTypes.CustomerAnalyseSalesFYComparison:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new CustomerAnalyseSalesFYComparisonWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALCLY.XLT";
                break;
            // Multi-period customer analysis: plain FROMDATE and TODATE.
            case ReportTypes.CustomerAnalyseSalesMultiPeriod:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new CustomerAnalyseSalesMultiPeriodWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALCS.XLT";
                break;
            // Sales person FY comparison: SELECTED_ keys.
            case ReportTypes.SalesPersonAnalyseSalesFYComparison:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new SalesPersonAnalyseSalesFYComparisonWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALSPLY.XLT";
                break;
            // Multi-period sales person analysis: plain keys.
            case ReportTypes.SalesPersonAnalyseSalesMultiPeriod:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new SalesPersonAnalyseSalesMultiPeriodWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALSPS.XLT";
                break;
            // Item FY comparison: SELECTED_ keys.
            case ReportTypes.ItemAnalyseSalesFYComparison:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ItemAnalyseSalesFYComparisonWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALITLY.XLT";
                break;
            // Multi-period item analysis: plain keys.
            case ReportTypes.ItemAnalyseSalesMultiPeriod:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ItemAnalyseSalesMultiPeriodWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALITS.XLT";
                break;
            // Customer sales history: no batch handling.
            case ReportTypes.SalesHistoryCustomer:
                viewModel = new SalesHistoryCustomerWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALHISCU.XLT";
                break;
            // Sales person sales history: no batch handling.
            case ReportTypes.SalesHistorySalesPerson:
                viewModel = new SalesHistorySalesPersonWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALHISSP.XLT";
                break;
            // Sales journal: a complete batch range also brings 13OPTION On, then the shared
            // journal view model is selected by SourceJournalTypes.Sale for every run.
            case ReportTypes.SalesJournalSales:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "13OPTION", Period13Options.On);
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                        }
                    }
                }
                
                ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.Sale);
                viewModel = new TransactionJournalWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALEJRNL.XLT";
                break;
            // Sale invoice transactions: both dates required.
            case ReportTypes.SaleInvoiceTransactions:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                viewModel = new SalesInvoiceTransactionsWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "INVINQ.XLT";
                break;
            // Referral source summary: both dates required.
            case ReportTypes.ReferralSourceSummary:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                viewModel = new ReferralSourceSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "INQSRC.XLT";
                break;
            // Sales register detail: both dates required.
            case ReportTypes.SalesRegisterDetail:    
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new SalesRegisterDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SRALL.XLT";
                break;
            // Activity sales analysis: both dates required.
            case ReportTypes.ActivityAnalyseSales:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ActivityAnalyseSalesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALAC.XLT";
                break;
            // Activity FY comparison: SELECTED_ keys.
            case ReportTypes.ActivityAnalyseSalesFYComparison:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "SELECTED_TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ActivityAnalyseSalesFYComparisonWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALACLY.XLT";
                break;
            // Multi-period activity analysis: plain keys.
            case ReportTypes.ActivityAnalyseSalesMultiPeriod:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ActivityAnalyseSalesMultiPeriodWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZSALITS.XLT";
                break;
            // Receivables ageing summary checks ToDate.HasValue before writing ASOFDATE; the
            // detail case below writes it unguarded.
            case ReportTypes.ReceivablesAgeingSummary:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.ToDate.HasValue)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                    }
                }
                
                viewModel = new ReceivablesAgeingSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "AGEDARS.XLT";
                break;
            // Receivables ageing detail: unguarded ASOFDATE.
            case ReportTypes.ReceivablesAgeingDetail:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ReceivablesAgeingDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "AGEDARD.XLT";
                break;
            // Receivables reconciliation summary: unguarded ASOFDATE.
            case ReportTypes.ReceivablesReconciliationSummary:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }

                viewModel = new ReceivablesReconciliationSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "APRECONS.XLT";
                break;
            // Multicurrency receivables reconciliation summary: unguarded ASOFDATE.
            case ReportTypes.ReceivablesReconciliationSummaryMulticurrency:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ReceivablesReconciliationSummaryMulticurrencyWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "APRECONSMC.XLT";
                break;
            // Receivables reconciliation detail: unguarded ASOFDATE.
            case ReportTypes.ReceivablesReconciliationDetail:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ReceivablesReconciliationDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "APRECOND.XLT";
                break;
            // Multicurrency receivables reconciliation detail: unguarded ASOFDATE.
            case ReportTypes.ReceivablesReconciliationDetailMulticurrency:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ReceivablesReconciliationDetailMulticurrencyWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "APRECONDMC.XLT";
                break;
            // Receivables summary with tax: unguarded ASOFDATE.
            case ReportTypes.ReceivablesSummaryWithTax:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }

                viewModel = new ReceivablesSummaryWithTaxWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SUMWTAX.XLT";
                break;
            // Activity sale detail tests both dates in one && condition, which behaves like the
            // nested checks elsewhere; STATUS is set for every run.
            case ReportTypes.ActivitySaleDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue && dpm.ToDate.HasValue)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                    }
                }
                
                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new ActivitySaleDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SALACTD.XLT";
                break;
            // GIS customer sales: combined date check, STATUS for every run.
            case ReportTypes.GISCustomerSales:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue && dpm.ToDate.HasValue)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                    }
                }

                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new GISCustomerWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "GISC.XLT";
                break;
            // GIS sale sales: combined date check, STATUS for every run.
            case ReportTypes.GISSaleSales:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue && dpm.ToDate.HasValue)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                    }
                }
                
                // Set status to posted.
                ReportsFactory.SetDataParameter(dataParms, "STATUS", 4);
                viewModel = new GISSaleWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "GISS.XLT";
                break;
            // Item sales history: no batch handling.
            case ReportTypes.ItemsSalesHistory:
                    viewModel = new ItemsSalesHistoryWorkspaceViewModel(context, dataParms);
                    viewModel.ExcelTemplateFilename = "ITEMSALH.XLT";
                break;
            // Recurring checks, deposits, memorised transactions and timesheets share
            // RecurringTransactionsByTypeWorkspaceViewModel; REPORTTYPE, a RecurringOffice value
            // cast to int and written for every run, tells them apart. None takes batch dates.
            case ReportTypes.RecurringChecks:
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)RecurringOffice.RecurringChecks);
                viewModel = new RecurringTransactionsByTypeWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "RECCHK.XLT";
                break;
            case ReportTypes.RecurringDeposits:
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)RecurringOffice.RecurringDeposits);
                viewModel = new RecurringTransactionsByTypeWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "RECDEP.XLT";
                break;
            // The recurring ledger uses its own view model and writes no REPORTTYPE.
            case ReportTypes.RecurringLedger:
                viewModel = new RecurringTransactionsWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "RTLACCTS.XLT";
                break;
            // Memorised transactions: REPORTTYPE RecurringMemorisedTransactions.
            case ReportTypes.RecurringMemorisedTransactions:
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)RecurringOffice.RecurringMemorisedTransactions);
                viewModel = new RecurringTransactionsByTypeWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "RECGJ.XLT";
                break;
            // Recurring timesheets: REPORTTYPE RecurringTimesheets.
            case ReportTypes.RecurringTimesheets:
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)RecurringOffice.RecurringTimesheets);
                viewModel = new RecurringTransactionsByTypeWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "RECTM.XLT";
                break;
            // Recurring sales and purchases share RecurringSalesPurchasesWorkspaceViewModel, again
            // told apart by REPORTTYPE.
            case ReportTypes.RecurringSales:
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)RecurringOffice.RecurringSales);
                viewModel = new RecurringSalesPurchasesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "RECSALE.XLT";
                break;
            // Recurring purchases: REPORTTYPE RecurringPurchases.
            case ReportTypes.RecurringPurchases:
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)RecurringOffice.RecurringPurchases);
                viewModel = new RecurringSalesPurchasesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "RECPO.XLT";
                break;
            // To-do recurring banking: unguarded ASOFDATE.
            case ReportTypes.ToDoListRecurringBanking:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ToDoListRecurringBankingWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLRECTN.XLT";
                break;
            // To-do recurring sales: REPORTTYPE here comes from TransactionType, not
            // RecurringOffice, and selects the sale side of the shared to-do sales/purchases view
            // model.
            case ReportTypes.ToDoListRecurringSale:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)TransactionType.RecurringSale);
                viewModel = new ToDoListRecurringSalesPurchasesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLRCSAL.XLT";
                break;
            // To-do recurring purchases: REPORTTYPE TransactionType.RecurringPurchase.
            case ReportTypes.ToDoListRecurringPurchase:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                ReportsFactory.SetDataParameter(dataParms, "REPORTTYPE", (int)TransactionType.RecurringPurchase);
                viewModel = new ToDoListRecurringSalesPurchasesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLRECPR.XLT";
                break;
            // To-do receivables: unguarded ASOFDATE.
            case ReportTypes.ToDoListReceivables:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ToDoListReceivablesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLAR.XLT";
                break;
            // To-do payables: unguarded ASOFDATE.
            case ReportTypes.ToDoListPayables:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }

                viewModel = new ToDoListPayablesWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLAP.XLT";
                break;
            // To-do expiring discounts: unguarded ASOFDATE.
            case ReportTypes.ToDoListExpiringDiscounts:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ToDoListExpiringDiscountsWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLEXPD.XLT";
                break;
            case ReportTypes.ToDoListSalesOrders:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ToDoListOrdersWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLORDRS.XLT";
                // Written after construction and stored as the enum value, not cast to int.
                ReportsFactory.SetDataParameter(dataParms, "EventType", BusinessEventOfType.SalesOrder);
                break;
            // Purchase orders: same handling, EventType PurchaseOrder.
            case ReportTypes.ToDoListPurchaseOrders:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ToDoListOrdersWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLORDRS.XLT";
                ReportsFactory.SetDataParameter(dataParms, "EventType", BusinessEventOfType.PurchaseOrder);
                break;
            // To-do overdue contacts: unguarded ASOFDATE.
            case ReportTypes.ToDoListOverdueContacts:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);
                }
                
                viewModel = new ToDoListOverdueContactsWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLOC.XLT";
                break;
            // To-do stock alert: no batch handling.
            case ReportTypes.ToDoListStockAlert:
                viewModel = new ToDoListStockAlertWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "TDLSA.XLT";
                break;
            // Item register summary: unguarded ASOFDATE.
            case ReportTypes.ItemRegisterSummary:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate);   
                }
                
                viewModel = new ItemsRegisterSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ITMREGS.XLT";
                break;
            // Item register detail: combined date check, .Value passed.
            case ReportTypes.ItemRegisterDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue && dpm.ToDate.HasValue)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate.Value);
                        ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate.Value);
                    }
                }
                
                viewModel = new ItemsRegisterDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ITMREGD.XLT";
                break;
            // Item transactions: both dates required.
            case ReportTypes.ItemTransactions:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ItemTransactionsWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ITMINQ.XLT";
                break;
            // Inventory summary analysis: no batch handling.
            case ReportTypes.AnalyseInventorySummary:
                viewModel = new AnalyseInventorySummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZINVS.XLT";
                break;
            // Inventory detail analysis: no batch handling.
            case ReportTypes.AnalyseInventoryDetail:
                viewModel = new AnalyseInventoryDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ZINVD.XLT";
                break;
            // Auto-build list: no batch handling.
            case ReportTypes.AutoBuildList:
                viewModel = new AutoBuildItemWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "AUTOBLD.XLT";
                break;
            // Alphabetical price list summary: no batch handling.
            case ReportTypes.PriceListSummaryAlphabeticalOrder:
                viewModel = new PriceListSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "PRCLSST.XLT";
                break;
            // Alphabetical price list detail: no batch handling.
            case ReportTypes.PriceListDetailAlphabeticalOrder:
                viewModel = new PriceListDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "PRCLSTDT.XLT";
                break;
            // Item list summary: no batch handling.
            case ReportTypes.ItemListSummary:
                viewModel = new ItemsListSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ITMLS.XLT";
                break;
            // Inventory value reconciliation writes ASOFDATE only if ToDate has a value.
            case ReportTypes.InventoryReconciliation:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    if (dpm.ToDate.HasValue)
                    {
                        ReportsFactory.SetDataParameter(dataParms, "ASOFDATE", dpm.ToDate.Value);
                    }
                }
                
                viewModel = new InventoryValueReconciliationWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "INVREC.XLT";
                break;
            // Inventory count sheet: no batch handling.
            case ReportTypes.InventoryCountSheet:
                viewModel = new InventoryCountSheetWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "INVCTST.XLT";
                break;
            // Item price analysis: no batch handling.
            case ReportTypes.ItemPriceAnalysis:
                viewModel = new PriceAnalysisWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "PRICEZ.XLT";
                break;
            // Activity log detail removes FilterPropertyProvider before construction; the diary
            // case below removes nothing.
            case ReportTypes.ActivityLogDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                dataParms.Remove("FilterPropertyProvider");
                viewModel = new ActivityLogDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ACTLOGDL.XLT";
                break;
            // Activity log diary: both dates required.
            case ReportTypes.ActivityLogDiary:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                viewModel = new ActivityLogDiaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ACTLOGDY.XLT";
                break;
            // Activity slip detail removes FilterPropertyProvider only after the view model has
            // been constructed, the reverse of the activity log detail order.
            case ReportTypes.ActivitySlipDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                viewModel = new ActivitySlipDetailWorkspaceViewModel(context, dataParms);
                dataParms.Remove("FilterPropertyProvider");
                viewModel.ExcelTemplateFilename = "ASACTDET.XLT";
                break;
            // Customer slip summary: ACTIVITYTYPE TimeBilling is written inside the both-dates
            // block, so it is set only for a complete batch range; FilterPropertyProvider is
            // removed before construction.
            case ReportTypes.TimeBillingCustomerSlipSummary:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ACTIVITYTYPE", ActivityType.TimeBilling);
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                dataParms.Remove("FilterPropertyProvider");
                viewModel = new CustomerSlipSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ASCUSSUM.XLT";
                break;
            // Customer slip detail writes the same keys but removes FilterPropertyProvider after
            // construction.
            case ReportTypes.TimeBillingCustomerSlipDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ACTIVITYTYPE", ActivityType.TimeBilling);
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                viewModel = new CustomerSlipDetailWorkspaceViewModel(context, dataParms);
                dataParms.Remove("FilterPropertyProvider");
                viewModel.ExcelTemplateFilename = "ASCUSDET.XLT";
                break;
            // Employee slip summary: ACTIVITYTYPE with a complete range, removal after
            // construction.
            case ReportTypes.TimeBillingEmployeeSlipSummary:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ACTIVITYTYPE", ActivityType.TimeBilling);
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new EmployeeSlipSummaryWorkspaceViewModel(context, dataParms);
                dataParms.Remove("FilterPropertyProvider");
                viewModel.ExcelTemplateFilename = "ASEMPSUM.XLT";
                break;
            // Employee slip detail: same handling as the summary.
            case ReportTypes.TimeBillingEmployeeSlipDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "ACTIVITYTYPE", ActivityType.TimeBilling);
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
               
                viewModel = new EmployeeSlipDetailWorkspaceViewModel(context, dataParms);
                dataParms.Remove("FilterPropertyProvider");
                viewModel.ExcelTemplateFilename = "ASEMPDET.XLT";
                break;
            // Job slip summary sets no ACTIVITYTYPE and removes nothing.
            case ReportTypes.TimeBillingJobSlipSummary:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new JobSlipSummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ASJOBSUM.XLT";
                break;
            // Job slip detail: same as the summary.
            case ReportTypes.TimeBillingJobSlipDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new JobSlipDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ASJOBDET.XLT";
                break;
            // Hourly productivity summary: both dates required.
            case ReportTypes.TimeBillingProductivityHourlySummary:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ProductivityHourlySummaryWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "HRPRODS.XLT";
                break;
            // Hourly productivity detail: both dates required.
            case ReportTypes.TimeBillingProductivityHourlyDetail:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new ProductivityHourlyDetailWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "HRPRODD.XLT";
                break;
            // Activities list: no batch handling.
            case ReportTypes.TimeBillingActivitiesList:
                viewModel = new OtherTimeBillingReportsActivitiesListWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "ACTLIST.XLT";
                break;
            // Unprocessed activity slips: both dates required.
            case ReportTypes.TimeBillingUnprocessedActivitySlips:
                if (isRptBatchOn && dpm != null)
                {
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }
                
                viewModel = new OtherTimeBillingReportsUnprocessedActivitySlipsWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "UNPROASLIPS.XLT";
                break;
            // Security audit: both dates required, SOURCEJOURNAL NoSource for every run, built by
            // its own TransactionJournalSecurityAuditWorkspaceViewModel.
            case ReportTypes.JobSecurityAudits:
                if (isRptBatchOn && dpm != null)
                {
                    // Set the view model parameters.
                    if (dpm.FromDate.HasValue)
                    {
                        if (dpm.ToDate.HasValue)
                        {
                            ReportsFactory.SetDataParameter(dataParms, "FROMDATE", dpm.FromDate);
                            ReportsFactory.SetDataParameter(dataParms, "TODATE", dpm.ToDate);
                        }
                    }
                }

                ReportsFactory.SetDataParameter(dataParms, "SOURCEJOURNAL", (int)SourceJournalTypes.NoSource);
                viewModel = new TransactionJournalSecurityAuditWorkspaceViewModel(context, dataParms);
                viewModel.ExcelTemplateFilename = "SECAUDIT.XLT";
                break;
            // Any ReportTypes value without a case, including one cast from an out-of-range
            // integer, ends here; nothing is written to dataParms first, and no view model or
            // ReportType is set.
            default:
                throw new InvalidOperationException("Unrecognized report type");
            }

            // Set once after the switch on every non-throwing path, so view models shared by
            // several report types (the journal, recurring and to-do order cases) still report the
            // type that was requested.
            viewModel.ReportType = reportType;
            // A new object is built on every call; the generator has no fields, so nothing is
            // cached between calls.
            return viewModel;
        }
    }
}
