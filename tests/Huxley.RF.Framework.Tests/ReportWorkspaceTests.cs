/*
 * Checks how report workspaces are built. The reports factory and ReportWorkspaceGenerator pick
 * the workspace view model and template file for a report type and company, write batch dates into
 * the parameter collection under the keys that report uses, and reopen saved custom reports.
 * SecondQuarter resets the financial-year fields on RFDataViewModelFactory before it builds a
 * DataParamManipulator, and Build loads the company into the same factory before asking the
 * generator. Parameter collections are passed in by the test and inspected afterwards, since the
 * workspace fills them in place.
 */
using System;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Presentation.API.Reporting.Reports.Accounts;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Framework.Reports;
using VALNEVIK.Huxley.RF.Framework.Reports.Batchs;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class ReportWorkspaceTests
    {
        /// <summary>
        /// The expected range of the second quarter: the first day of its first month and the last
        /// second of its last month.
        /// </summary>
        private static readonly DateTime OctoberFirst = new DateTime(2023, 10, 1);
        private static readonly DateTime DecemberEnd = new DateTime(2023, 12, 31, 23, 59, 59);

        /// <summary>
        /// A batch for the second quarter of the financial year 2024, which starts on 1 July 2023.
        /// </summary>
        private static DataParamManipulator SecondQuarter()
        {
            RFDataViewModelFactory.CurrentFinancialYear = 2024;
            RFDataViewModelFactory.CurrentFinancialYearStartDate = new DateTime(2023, 7, 1);
            RFDataViewModelFactory.FiscalYear = null;
            return new DataParamManipulator(ReportBatchPeriod.Q2);
        }

        /// <summary>
        /// The batch flag comes from whether a batch is given, so batch runs and single runs share
        /// one helper.
        /// </summary>
        private static IReportWorkspaceViewModel Build(ReportTypes reportType, RFDataParameterCollection parameters, DataParamManipulator batch = null, ComplianceRegion region = ComplianceRegion.Australia)
        {
            var company = Host.Company(ProductCode.Premier, region);
            RFDataViewModelFactory.Initilaise(company);
            return new ReportWorkspaceGenerator().GetReportWorkspaceViewModel(company, reportType, parameters, batch != null, batch);
        }

        [Fact]
        public void TheFactoryBuildsTheWorkspaceOfAReportForTheCompany()
        {
            var company = Host.Company();
            var parameters = new RFDataParameterCollection();

            var workspace = Host.ReportsFactory(company).GetWorkspaceViewModel(ReportTypes.BalanceSheetSummary, parameters);

            Assert.IsType<VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts.BalanceSheetWorkspaceViewModel>(workspace);
            Assert.Equal(ReportTypes.BalanceSheetSummary, workspace.ReportType);
            // The workspace keeps the very collection it was given, which is why later tests can
            // check keys on their own copies.
            Assert.Same(parameters, workspace.DataParameters);
            Assert.Same(company, ((ReportWorkspaceViewModel)workspace).Context);
        }

        [Fact]
        public void ABatchPeriodGivesTheReportItsDates()
        {
            SecondQuarter();
            // Naming a batch period in the parameters is enough for the factory to fill in the
            // quarter's start and end dates.
            var parameters = new RFDataParameterCollection { ReportBatchParameterPeriod = ReportBatchPeriod.Q2 };

            Host.ReportsFactory(Host.Company()).GetWorkspaceViewModel(ReportTypes.GeneralLedgerSummary, parameters);

            Assert.Equal(OctoberFirst, parameters["FROMDATE"]);
            Assert.Equal(DecemberEnd, parameters["TODATE"]);
        }

        [Fact]
        public void ASavedCustomReportReopensAsTheReportItWasSavedFrom()
        {
            var factory = Host.ReportsFactory(Host.Company());
            // No parameters are passed, so the STATUS value checked after reopening can only come
            // from what the workspace filled in and saved.
            var workspace = (ReportWorkspaceViewModel)factory.GetWorkspaceViewModel(ReportTypes.CustomerSaleSummary, null);
            workspace.CustomName = "Sales this month";
            // Saving to the local custom reports folder under the custom name is what lets
            // GetCustomReportByName find the report again.
            workspace.Save(System.IO.Path.Combine(RFApplicationService.LocalMachineCustomReportsPath, "Sales this month.xml"));

            var reopened = factory.GetWorkspaceViewModel(RFDataViewModelFactory.GetCustomReportByName("Sales this month"));

            Assert.IsType<VALNEVIK.Huxley.RF.Reports.ViewModels.Sales.CustomerSaleSummaryWorkspaceViewModel>(reopened);
            Assert.Equal(ReportTypes.CustomerSaleSummary, reopened.ReportType);
            Assert.Equal("Sales this month", reopened.CustomName);
            Assert.Equal("4", reopened.DataParameters["STATUS"]);
        }

        /// <summary>
        /// The cases cover accounts, sales, to-do and inventory reports, each with its own view
        /// model and template file.
        /// </summary>
        [Theory]
        [InlineData(ReportTypes.BalanceSheetSummary, typeof(VALNEVIK.Huxley.RF.Reports.ViewModels.Accounts.BalanceSheetWorkspaceViewModel), "BALSHT.XLT")]
        [InlineData(ReportTypes.CustomerSaleSummary, typeof(VALNEVIK.Huxley.RF.Reports.ViewModels.Sales.CustomerSaleSummaryWorkspaceViewModel), "SALCUSTS.XLT")]
        [InlineData(ReportTypes.ToDoListReceivables, typeof(VALNEVIK.Huxley.RF.Reports.ViewModels.ToDoListReceivablesWorkspaceViewModel), "TDLAR.XLT")]
        [InlineData(ReportTypes.SalesItemAnalysisMultiPeriod, typeof(VALNEVIK.Huxley.RF.Reports.ViewModels.Inventory.Items.ItemAnalyseSalesWorkspaceViewModel), "ZSALIT.XLT")]
        public void EachReportTypeHasItsViewModelAndTemplate(ReportTypes reportType, Type viewModelType, string template)
        {
            var workspace = Build(reportType, new RFDataParameterCollection());

            Assert.IsType(viewModelType, workspace);
            Assert.Equal(template, workspace.ExcelTemplateFilename);
            Assert.Equal(reportType, workspace.ReportType);
        }

        /// <summary>
        /// The same tax summary takes its template from the region, and AU gets none, so
        /// ExcelTemplateFilename is null there.
        /// </summary>
        [Theory]
        [InlineData(ComplianceRegion.NZ, "SALTXSA.XLT")]
        [InlineData(ComplianceRegion.IRE, "VATS.XLT")]
        [InlineData(ComplianceRegion.AU, null)]
        public void TaxReportTemplatesFollowTheRegion(ComplianceRegion region, string template)
        {
            Assert.Equal(template, Build(ReportTypes.GSTSummarySalesTax, new RFDataParameterCollection(), region: region).ExcelTemplateFilename);
        }

        [Fact]
        public void BatchDatesGoUnderTheKeysOfEachReport()
        {
            var range = new RFDataParameterCollection();
            var asOf = new RFDataParameterCollection();
            var periods = new RFDataParameterCollection();

            // Each build gets a fresh batch, because SecondQuarter resets the shared year fields
            // and makes a new manipulator every time.
            Build(ReportTypes.GeneralJournal, range, SecondQuarter());
            Build(ReportTypes.ToDoListReceivables, asOf, SecondQuarter());
            Build(ReportTypes.PayrollCategorySummary, periods, SecondQuarter());

            Assert.Equal(OctoberFirst, range["FROMDATE"]);
            Assert.Equal(DecemberEnd, range["TODATE"]);
            // An as-of report gets only the end of the range and no start date, and a payroll
            // report gets the quarter as a period value instead of dates.
            Assert.Equal(DecemberEnd, asOf["ASOFDATE"]);
            Assert.False(asOf.ContainsKey("FROMDATE"));
            Assert.Equal(VALNEVIK.Huxley.UI.API.Enums.PayrollReportPeriod.Q2, periods["PERIOD"]);
        }

        [Fact]
        public void AHalfFilledRangeWritesNoDates()
        {
            var batch = SecondQuarter();
            // With only the start date left, neither key is written, so no open-ended range
            // reaches the report.
            batch.ToDate = null;
            var parameters = new RFDataParameterCollection();

            Build(ReportTypes.GeneralJournal, parameters, batch);

            Assert.False(parameters.ContainsKey("FROMDATE"));
            Assert.False(parameters.ContainsKey("TODATE"));
        }

        /// <summary>
        /// Six journal report types share one view model, which learns its journal from the
        /// SOURCEJOURNAL parameter, stored as the enum's integer value.
        /// </summary>
        [Theory]
        [InlineData(ReportTypes.GeneralJournal, SourceJournalTypes.General)]
        [InlineData(ReportTypes.CheckbookJournal, SourceJournalTypes.Checkbook)]
        [InlineData(ReportTypes.CashReceiptsJournal, SourceJournalTypes.Deposit)]
        [InlineData(ReportTypes.InventoryJournal, SourceJournalTypes.Inventory)]
        [InlineData(ReportTypes.PurchaseBillJournal, SourceJournalTypes.Purchase)]
        [InlineData(ReportTypes.SalesJournalSales, SourceJournalTypes.Sale)]
        public void TheSharedJournalViewModelIsToldItsJournal(ReportTypes reportType, SourceJournalTypes journal)
        {
            var parameters = new RFDataParameterCollection();

            var workspace = Build(reportType, parameters);

            Assert.IsType<VALNEVIK.Huxley.RF.Reports.ViewModels.TransactionJournals.TransactionJournalWorkspaceViewModel>(workspace);
            Assert.Equal((int)journal, parameters["SOURCEJOURNAL"]);
        }

        [Fact]
        public void AReportTypeWithoutAWorkspaceIsRefused()
        {
            // NoReport has no workspace, and building one throws InvalidOperationException instead
            // of returning null.
            Assert.Throws<InvalidOperationException>(() => Build(ReportTypes.NoReport, new RFDataParameterCollection()));
        }
    }
}
