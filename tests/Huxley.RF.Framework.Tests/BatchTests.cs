/*
 * Checks two parts of report batches: how a batch period becomes a date range inside a financial
 * year, and how the results of a batch's lines are summed up. Period writes the financial-year
 * fields on RFDataViewModelFactory before it builds a DataParamManipulator, because the
 * manipulator reads them as shared static state. The result tests build BatchResult objects from
 * lines with a known order and success state.
 */
using System;
using System.Linq;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Framework.Reports.Batchs;
using VALNEVIK.Huxley.UI.API.Enums;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class BatchTests
    {
        /// <summary>
        /// A company whose financial year 2024 starts on 1 July 2023, with reports run for 2024
        /// unless a test picks another year.
        /// </summary>
        private static DataParamManipulator Period(ReportBatchPeriod period, int? fiscalYear = null)
        {
            // All three static fields are written on every call, so a year or start date left by
            // another test never carries into this one.
            RFDataViewModelFactory.CurrentFinancialYear = 2024;
            RFDataViewModelFactory.CurrentFinancialYearStartDate = new DateTime(2023, 7, 1);
            RFDataViewModelFactory.FiscalYear = fiscalYear;
            return new DataParamManipulator(period);
        }

        [Fact]
        public void AQuarterCoversThreeMonthsOfTheFinancialYear()
        {
            // The second quarter starts three months after the year's first month and ends on the
            // last second of its third month, and its period type comes across as the payroll
            // quarter.
            var dates = Period(ReportBatchPeriod.Q2);

            Assert.Equal(new DateTime(2023, 10, 1), dates.FromDate);
            Assert.Equal(new DateTime(2023, 12, 31, 23, 59, 59), dates.ToDate);
            Assert.Equal(PayrollReportPeriod.Q2, dates.PeriodType);
        }

        /// <summary>
        /// With no fiscal year the current year 2024 is used, so July is the first month and
        /// February falls in the next calendar year, ending on its leap day; passing 2023 moves Q1
        /// back a whole year.
        /// </summary>
        [Theory]
        [InlineData(ReportBatchPeriod.February, null, "2024-02-01", "2024-02-29T23:59:59")]
        [InlineData(ReportBatchPeriod.July, null, "2023-07-01", "2023-07-31T23:59:59")]
        [InlineData(ReportBatchPeriod.FullYear, null, "2023-07-01", "2024-06-30T23:59:59")]
        [InlineData(ReportBatchPeriod.Q1, 2023, "2022-07-01", "2022-09-30T23:59:59")]
        public void PeriodsFallInsideTheChosenFinancialYear(ReportBatchPeriod period, int? fiscalYear, string from, string to)
        {
            var dates = Period(period, fiscalYear);

            Assert.Equal(DateTime.Parse(from), dates.FromDate);
            Assert.Equal(DateTime.Parse(to), dates.ToDate);
        }

        private class Line : IRptBatchLine
        {
            public string Name { get; set; }

            public ReportTypes ReportType { get; set; }

            public int Order { get; set; }
        }

        private static BatchItemResult Item(string name, int order, bool? succeed)
        {
            return new BatchItemResult(new Line { Name = name, Order = order, ReportType = ReportTypes.BalanceSheetReport }) { Succeed = succeed };
        }

        [Fact]
        public void ABatchSucceedsOnlyWhenEveryLineSucceeded()
        {
            // C has the lowest order and comes first; A and B tie on order 2 and come back by
            // name, not in the order they were added.
            var batch = new BatchResult { Items = new[] { Item("B", 2, true), Item("A", 2, true), Item("C", 1, true) } };

            Assert.True(batch.IsExecutedSuccessfully);
            Assert.Equal(new[] { "C", "A", "B" }, batch.SortedItemsList.Select(i => i.Name));
        }

        [Fact]
        public void FailedAndUnrunLinesAreListedApart()
        {
            // Succeed true, false and null mean run, failed and not run; a line that ran is in
            // neither list.
            var batch = new BatchResult { Items = new[] { Item("Run", 1, true), Item("Failed", 2, false), Item("Skipped", 3, null) } };

            Assert.False(batch.IsExecutedSuccessfully);
            Assert.Equal(new[] { "Failed" }, batch.FailedExecutedItems.Select(i => i.Name));
            Assert.Equal(new[] { "Skipped" }, batch.NotExecutedItems.Select(i => i.Name));
        }

        [Fact]
        public void AnEmptyBatchHasNoOutcome()
        {
            // With no items, the outcome and the not-run list are null rather than false and
            // empty.
            var batch = new BatchResult();

            Assert.Null(batch.IsExecutedSuccessfully);
            Assert.Null(batch.NotExecutedItems);
        }
    }
}
