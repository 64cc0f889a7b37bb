/*
 * Checks ReportEnablementDecider, which finds the enablement criteria for a report type and
 * evaluates them against the company's product code, region, taxable-payments setting and
 * multicurrency setting. IsEnabled loads a test company into RFDataViewModelFactory and then sets
 * both flags, so the decider reads every factor from that shared static state. The last tests call
 * EvaluateReportEnablementCriteria directly with factors built by hand.
 */
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class ReportEnablementTests
    {
        private static bool IsEnabled(ReportTypes reportType, ProductCode product, ComplianceRegion region, bool taxablePayments = false, bool multicurrency = false)
        {
            // Both flags are written on every call, after the company is loaded, so values left by
            // an earlier test never reach the decider.
            RFDataViewModelFactory.Initilaise(Host.Company(product, region));
            RFDataViewModelFactory.TaxablePaymentsReporting = taxablePayments;
            RFDataViewModelFactory.UseMultiCurrency = multicurrency;
            return ReportEnablementDecider.IsReportEnabled(reportType);
        }

        [Fact]
        public void TheCompanysEditionAndRegionDecide()
        {
            Assert.True(IsEnabled(ReportTypes.BalanceSheetReport, ProductCode.AccountRightStandard, ComplianceRegion.AU));
            Assert.False(IsEnabled(ReportTypes.BalanceSheetReport, ProductCode.AccountRightBasics, ComplianceRegion.AU));
        }

        /// <summary>
        /// Product and region change together, so for each report one case meets every group of
        /// criteria and the other misses at least one.
        /// </summary>
        [Theory]
        [InlineData(ReportTypes.PayrollMasterListing, ProductCode.Premier, ComplianceRegion.NZ, false)]
        [InlineData(ReportTypes.PayrollMasterListing, ProductCode.Plus, ComplianceRegion.AU, true)]
        [InlineData(ReportTypes.PpsrEnquiryConfirmation, ProductCode.Plus, ComplianceRegion.AU, false)]
        [InlineData(ReportTypes.PpsrEnquiryConfirmation, ProductCode.Premier, ComplianceRegion.NZ, true)]
        public void EachGroupOfTheCriteriaMustMatch(ReportTypes reportType, ProductCode product, ComplianceRegion region, bool expected)
        {
            Assert.Equal(expected, IsEnabled(reportType, product, region));
        }

        [Fact]
        public void TaxablePaymentsReportsNeedTheSettingOn()
        {
            // RevenueAndCostOfGoodsSoldReport stays off for the same company until
            // taxable-payments reporting is on.
            Assert.False(IsEnabled(ReportTypes.RevenueAndCostOfGoodsSoldReport, ProductCode.Premier, ComplianceRegion.AU));
            Assert.True(IsEnabled(ReportTypes.RevenueAndCostOfGoodsSoldReport, ProductCode.Premier, ComplianceRegion.AU, taxablePayments: true));
        }

        [Fact]
        public void UnlistedReportsAreEnabledEverywhere()
        {
            // A report with no listed criteria gets EnablementCriteriaUndefined and is enabled
            // even for the online product code in Japan.
            Assert.Equal(ReportEnablementDecider.EnablementCriteriaUndefined, ReportEnablementDecider.GetReportEnablementCriteria(ReportTypes.AccountHistory));
            Assert.True(IsEnabled(ReportTypes.AccountHistory, ProductCode.AccountOnline, ComplianceRegion.Japan));
        }

        [Fact]
        public void CriteriaOfZeroAreAlwaysDisabled()
        {
            var factors = new ReportEnablementFactors { ProductCode = ProductCode.Premier, ComplianceRegion = ComplianceRegion.AU };

            // Disabled fails even with a product and region that enable other reports.
            Assert.False(ReportEnablementDecider.EvaluateReportEnablementCriteria(ReportEnablementDecider.Disabled, factors));
        }

        [Fact]
        public void MulticurrencyCriteriaFollowTheCompanySetting()
        {
            var on = new ReportEnablementFactors { ProductCode = ProductCode.Premier, ComplianceRegion = ComplianceRegion.AU, IsMulticurrencyEnabled = true };
            var off = new ReportEnablementFactors { ProductCode = ProductCode.Premier, ComplianceRegion = ComplianceRegion.AU };

            // EnabledForMulticurrencyReporting passes only when multicurrency is on, and
            // DisabledForMulticurrencyReporting only when it is off; leaving
            // IsMulticurrencyEnabled unset counts as off.
            Assert.True(ReportEnablementDecider.EvaluateReportEnablementCriteria(ReportEnablementDecider.EnabledForMulticurrencyReporting, on));
            Assert.False(ReportEnablementDecider.EvaluateReportEnablementCriteria(ReportEnablementDecider.EnabledForMulticurrencyReporting, off));
            Assert.False(ReportEnablementDecider.EvaluateReportEnablementCriteria(ReportEnablementDecider.DisabledForMulticurrencyReporting, on));
            Assert.True(ReportEnablementDecider.EvaluateReportEnablementCriteria(ReportEnablementDecider.DisabledForMulticurrencyReporting, off));
        }
    }
}
