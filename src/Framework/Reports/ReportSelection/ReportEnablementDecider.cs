/*
 * Decides whether a report type is offered to the current company by packing each report's
 * requirements into the bits of one int and testing those bits against the company's settings.
 * GetReportEnablementCriteria maps a report type to its bit value.
 * EvaluateReportEnablementCriteria splits that value into five independent groups: product,
 * compliance region, taxable payments reporting, multicurrency on and multicurrency off. A group
 * passes when the criteria set none of its bits, or when they share a bit with the bit derived
 * from the matching setting, and the report is enabled only when all five groups pass. The public
 * IsReportEnabled reads those settings from RFDataViewModelFactory's static state on each call.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using ProductCode = VALNEVIK.Huxley.API.Configuration.ProductCode;
using ComplianceRegion = VALNEVIK.Huxley.API.Configuration.ComplianceRegion;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
    /// <summary>
    /// Bit layout: products use bits 0 to 3, the multicurrency-off flag lands on bit 8, regions use
    /// bits 10 and 11, taxable payments uses bit 20 and multicurrency-on uses bit 30. Because no
    /// two groups share a bit, masking one group never picks up bits of another.
    /// </summary>
    public static class ReportEnablementDecider
    {
        #region Product (identified by a bit - 4bits)
        private const int ProductTypeBitsOffSet = 0;
        public const int ProductTypeBasics = 1 << ProductTypeBitsOffSet;
        /// <summary>
        /// In C# + binds tighter than &lt;&lt;, so this is 1 &lt;&lt; (0 + 1) = 2; Plus and Premier
        /// likewise evaluate to 4 and 8, and Basics is 1.
        /// </summary>
        public const int ProductTypeStandard = 1 << ProductTypeBitsOffSet + 1;
        public const int ProductTypePlus = 1 << ProductTypeBitsOffSet + 2;
        public const int ProductTypePremier = 1 << ProductTypeBitsOffSet + 3;

        /// <summary>
        /// These values are combined into a report's criteria. A criteria value that lists several
        /// products passes for a company on any one of them, because the check only needs one
        /// shared bit.
        /// </summary>
        public const int EnabledForBasics = ProductTypeBasics;
        public const int EnabledForStandard = ProductTypeStandard;
        public const int EnabledForPlus = ProductTypePlus;
        public const int EnabledForPremier = ProductTypePremier;
        /// <summary>
        /// 4 + 8 = 12. Adding works like | here only because each product has its own bit, so
        /// PremierPlusStandard is 14 and all products is 15, which also serves as the mask that
        /// isolates the product group.
        /// </summary>
        public const int EnabledForPremierPlus = ProductTypePlus + ProductTypePremier;
        public const int EnabledForPremierPlusStandard = ProductTypePlus + ProductTypePremier + ProductTypeStandard;
        public const int EnabledForAllProducts = ProductTypePlus + ProductTypePremier + ProductTypeStandard + ProductTypeBasics;
        public const int ProductCodeMask = EnabledForAllProducts;

        #endregion

        #region Compliance Region (identified by a bit -this will a fixed one bit for New zealand and one for Australia)
        //10 is the start of Compliance Region bit in order
        private const int ComplianceRegionBitsOffSet = 10;
        public const int ComplianceRegionNZ = 1 << ComplianceRegionBitsOffSet; //2 ^ 10 =1024
        public const int ComplianceRegionAU = 1 << ComplianceRegionBitsOffSet + 1; //2^11 =2048

        public const int EnabledForNZ = ComplianceRegionNZ;
        public const int EnabledForAU = ComplianceRegionAU;
        /// <summary>
        /// 1024 + 2048 = 3072, used both as the "either region" criteria and as the mask for the
        /// region group.
        /// </summary>
        public const int EnabledForAllRegions = ComplianceRegionNZ + ComplianceRegionAU;
        public const int ComplianceRegionMask = EnabledForAllRegions;

        #endregion

        #region Taxable Payments Reporting ('same as multi currency just using zero or one)
        private const int TaxablePaymentsReportingBitsOffSet = 20;
        public const int TaxablePaymentsReporting = 1 << TaxablePaymentsReportingBitsOffSet; //2 ^ 20 =1048576

        /// <summary>
        /// Criteria that carry this bit pass only when the company has taxable payments reporting
        /// turned on; criteria without it ignore that setting entirely.
        /// </summary>
        public const int EnabledForTaxablePaymentsReporting = TaxablePaymentsReporting;
        public const int TaxablePaymentsReportingMask = EnabledForTaxablePaymentsReporting;

        #endregion

        #region  MulticurrencyEnabledReporting
        private const int MulticurrencyEnabledReportingBitsOffSet = 30;
        /// <summary>
        /// 1 &lt;&lt; 30 = 1073741824, the highest bit below the sign bit. It stays private but is
        /// exposed through EnabledForMulticurrencyReporting with the same value.
        /// </summary>
        const int MulticurrencyEnabledReporting = 1 << MulticurrencyEnabledReportingBitsOffSet; //2 ^ 30

        public const int EnabledForMulticurrencyReporting = MulticurrencyEnabledReporting;
        public const int MulticurrencyEnabledReportingMask = EnabledForMulticurrencyReporting;
        #endregion

        #region  MulticurrencyDisabledReporting
        private const int MulticurrencyDisabledReportingBitsOffSet = 40;
        /// <summary>
        /// C# takes an int shift count modulo 32, so 1 &lt;&lt; 40 evaluates as 1 &lt;&lt; 8 = 256.
        /// That bit sits between the product bits and the region bits, so this group still overlaps
        /// no other.
        /// </summary>
        const int MulticurrencyDisabledReporting = 1 << MulticurrencyDisabledReportingBitsOffSet; //2 ^ 8

        /// <summary>
        /// Criteria with this bit pass only when multicurrency is off, the inverse of
        /// EnabledForMulticurrencyReporting. A criteria value carrying both bits could never pass,
        /// since one group then needs the setting on and the other needs it off.
        /// </summary>
        public const int DisabledForMulticurrencyReporting = 1 << MulticurrencyDisabledReportingBitsOffSet;
        public const int MulticurrencyDisabledReportingMask = DisabledForMulticurrencyReporting;
        #endregion

        /// <summary>
        /// int.MinValue sets only bit 31, which lies outside every mask. A report type absent from
        /// the GetReportEnablementCriteria switch therefore yields zero in all five masked groups,
        /// and every group counts as "no criteria". Because the value is not equal to Disabled,
        /// such a report evaluates as enabled for every company.
        /// </summary>
        public const int EnablementCriteriaUndefined = int.MinValue;
        /// <summary>
        /// Zero is the only criteria value that EvaluateReportEnablementCriteria rejects outright.
        /// The factor-bit helpers also return it to mean that a setting contributes no bit.
        /// </summary>
        public const int Disabled = 0;

        /// <summary>
        /// The factors are rebuilt from RFDataViewModelFactory on every call and nothing is cached,
        /// so the answer follows the current product profile, taxable payments flag and
        /// multicurrency flag.
        /// </summary>
        public static bool IsReportEnabled(ReportTypes reportType)
        {
            var reportEnablementFactors = new ReportEnablementFactors {
                ProductCode = RFDataViewModelFactory.ProductProfile.ProductCode,
                ComplianceRegion = RFDataViewModelFactory.ProductProfile.ComplianceRegion,
                TaxablePaymentsReporting = RFDataViewModelFactory.TaxablePaymentsReporting,
                IsMulticurrencyEnabled = RFDataViewModelFactory.IsMulticurrencyEnabled
            };

            return IsReportEnabled(reportType, reportEnablementFactors);
        }

        /// <summary>
        /// Keeps the criteria lookup separate from the evaluation, so the same evaluation serves
        /// any supplied set of factors.
        /// </summary>
        static bool IsReportEnabled(ReportTypes reportType, ReportEnablementFactors reportEnablementFactors)
        {
            var reportEnablementCriteria = GetReportEnablementCriteria(reportType);

            return EvaluateReportEnablementCriteria(reportEnablementCriteria, reportEnablementFactors);
        }

        /// <summary>
        /// Example: RevenueAndCostOfGoodsSoldReport has criteria 14 | 1048576 | 1024 | 2048. For a
        /// Standard company in NZ with taxable payments off, the product check gives 14 &amp; 2 = 2
        /// (pass) and the region check gives 3072 &amp; 1024 (pass). The taxable payments check
        /// compares 1048576 with 0 and fails, so the result is false. Turning taxable payments on
        /// makes the result true.
        /// </summary>
        public static bool EvaluateReportEnablementCriteria(int reportEnablementCriteria, ReportEnablementFactors reportEnablementFactors)
        {
            // This early return is needed: 0 masks to zero in every group, so without it all five
            // checks would report "no criteria" and pass, showing a disabled report as enabled.
            if (reportEnablementCriteria == Disabled)
                return false;

            var productCompatible = EvaluateEnablementCriteriaAgainstFactor(reportEnablementCriteria & ProductCodeMask, GetProductCodeBits(reportEnablementFactors.ProductCode));
            var complianceRegionCompatible = EvaluateEnablementCriteriaAgainstFactor(reportEnablementCriteria & ComplianceRegionMask, GetComplianceRegionBits(reportEnablementFactors.ComplianceRegion));
            var taxablePaymentsReportingCompatible = EvaluateEnablementCriteriaAgainstFactor(reportEnablementCriteria & TaxablePaymentsReportingMask, GetTaxablePaymentsReportingFactorBits(reportEnablementFactors.TaxablePaymentsReporting));
            // Both multicurrency checks read the same flag but through opposite bits. A report can
            // therefore require multicurrency on, require it off, or ignore it by carrying neither
            // bit.
            var multicurrencyReportingCompatible = EvaluateEnablementCriteriaAgainstFactor(reportEnablementCriteria & MulticurrencyEnabledReportingMask, GetMulticurrencyEnabledFactorBits(reportEnablementFactors.IsMulticurrencyEnabled));
            var multicurrencyDisabledReportingCompatible = EvaluateEnablementCriteriaAgainstFactor(reportEnablementCriteria & MulticurrencyDisabledReportingMask, GetMulticurrencyDisabledFactorBits(reportEnablementFactors.IsMulticurrencyEnabled));

            // All five checks must hold; a group whose masked criteria are zero counts as passing.
            return productCompatible && complianceRegionCompatible && taxablePaymentsReportingCompatible && multicurrencyReportingCompatible && multicurrencyDisabledReportingCompatible;
        }

        /// <summary>
        /// Any region other than NZ or AU maps to 0 and fails every criteria that names a region.
        /// Every report type listed in GetReportEnablementCriteria names at least one region, so
        /// for such a region only unlisted report types pass.
        /// </summary>
        static int GetComplianceRegionBits(ComplianceRegion complianceRegion)
        {
            switch (complianceRegion)
            {
                case ComplianceRegion.NZ:
                    return ComplianceRegionNZ;
                case ComplianceRegion.AU:
                    return ComplianceRegionAU;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Each product maps to its single bit, and unlisted codes map to 0. Every criteria listed
        /// in GetReportEnablementCriteria names product bits, so an unmapped product fails all
        /// listed report types.
        /// </summary>
        static int GetProductCodeBits(ProductCode productCode)
        {
            switch (productCode)
            {
                case ProductCode.AccountRightBasics:
                    return ProductTypeBasics;
                case ProductCode.AccountRightStandard:
                    return ProductTypeStandard;
                case ProductCode.AccountRightStandardPlus:
                    return ProductTypePlus;
                case ProductCode.AccountRightPremier:
                    return ProductTypePremier;
                default:
                    return 0;
            }
        }

        private static int GetTaxablePaymentsReportingFactorBits(bool taxablePaymentsReporting)
        {
            if (!taxablePaymentsReporting)
                return Disabled;
            else
                return TaxablePaymentsReporting;
        }

        /// <summary>
        /// Produces the multicurrency-on bit only when the flag is set.
        /// GetMulticurrencyDisabledFactorBits below does the reverse, so exactly one of the two
        /// multicurrency groups can find a matching bit.
        /// </summary>
        private static int GetMulticurrencyEnabledFactorBits(bool isMulticurrencyEnabled)
        {
            return isMulticurrencyEnabled ? MulticurrencyEnabledReporting : Disabled;
        }

        private static int GetMulticurrencyDisabledFactorBits(bool isMulticurrencyEnabled)
        {
            return isMulticurrencyEnabled ? Disabled : MulticurrencyDisabledReporting;
        }

        /// <summary>
        /// The first argument is already masked down to one group. Example: region criteria 1024
        /// (NZ only) against factor 2048 (AU) gives 0 and fails, while against 1024 it passes.
        /// </summary>
        static bool EvaluateEnablementCriteriaAgainstFactor(int factorMaskedReportEnablementCriteriaBits, int reportEnablementFactorBits)
        {
            if (NoCriteriaDefined(factorMaskedReportEnablementCriteriaBits))
                return true;
            else
                return (factorMaskedReportEnablementCriteriaBits & reportEnablementFactorBits) != 0;
        }

        private static bool NoCriteriaDefined(int factorMaskedReportEnablementCriteriaBits)
        {
            return factorMaskedReportEnablementCriteriaBits == 0;
        }

        /// <summary>
        /// Returns the combined bit value for a report type, built by OR-ing the public EnabledFor
        /// constants; the starting value is kept for any type with no case.
        /// </summary>
        public static int GetReportEnablementCriteria(ReportTypes reportType)
        {
            int criteria = EnablementCriteriaUndefined;

            switch (reportType)
            {
                case ReportTypes.ReconciliationSummary:
                case ReportTypes.RfListing:
                case ReportTypes.CurrencyListing:
                case ReportTypes.ExchangeRateListing:
                case ReportTypes.CustomerExchangeRateListing:
                case ReportTypes.CreateUsersReport:
                case ReportTypes.UsersReport:
                case ReportTypes.GstReturn:
                case ReportTypes.GstSummary:
                case ReportTypes.InventoryAssetValueReport:
                case ReportTypes.PostingJournal:
                case ReportTypes.QuantityPriceVarianceJournal:
                case ReportTypes.SalesReportByCustomer:
                case ReportTypes.SalesAnalysis:
                case ReportTypes.SalesByDateReport:
                case ReportTypes.SalesByItemReport:
                case ReportTypes.SalesByJobsReport:
                case ReportTypes.SalesReportByRep:
                case ReportTypes.Purchases:
                case ReportTypes.PurchasesByItemReport:
                case ReportTypes.PurchasesByJobsReport:
                case ReportTypes.PurchasesByCloselyHeldSupplier:
                case ReportTypes.AgedPayablesReport:
                case ReportTypes.UnbilledReceiptsReport:
                case ReportTypes.AccountBalanceByBalanceSheetClassReport:
                case ReportTypes.BalanceSheetReport:
                case ReportTypes.ValnevikAccountSettingsMonthlyReport:
                case ReportTypes.ValnevikAccountSettingsAnnualReport:
                case ReportTypes.ProfitAndLossStatement:
                case ReportTypes.AccountBalanceByProfitAndLossClassReport:
                case ReportTypes.ShiftListing:
                case ReportTypes.StockAverageCostMovementReport:
                case ReportTypes.SalesDetailTurnoverReport:
                case ReportTypes.BankRecon:
                case ReportTypes.Transfers:
                case ReportTypes.DefaultPeriodEndResponsibilitiesReport:
                case ReportTypes.EmailConfiguration:
                case ReportTypes.AuditLog:
                case ReportTypes.ActiveSessions:
                case ReportTypes.AccessToApi:
                case ReportTypes.UserConfiguration:
                case ReportTypes.PaidBillsReport:
                case ReportTypes.AccountSchedule:
                case ReportTypes.CloudBackupsReport:
                case ReportTypes.VehicleUsageReport:
                case ReportTypes.ExchangeRateNotices:
                case ReportTypes.BankFeedRulesReport:
                case ReportTypes.SystemCheckReport:
                case ReportTypes.SystemCheckConfirmationReport:
                case ReportTypes.TransactionsNotInUnrealisedPLReport:
                case ReportTypes.DefaultReport:
                case ReportTypes.CostOfGoodsSoldAccountSummary:
                case ReportTypes.BudgetSummary:
                case ReportTypes.OtherLiabilitiesAccountSummary:
                case ReportTypes.AccountSummary:
                    // 14 | 1024 | 2048 = 3086: Standard, Plus and Premier in NZ or AU, so Basics
                    // is excluded, and taxable payments and multicurrency are ignored.
                    criteria = ReportEnablementDecider.EnabledForPremierPlusStandard | ReportEnablementDecider.EnabledForNZ | ReportEnablementDecider.EnabledForAU;
                    break;

                case ReportTypes.RevenueAndCostOfGoodsSoldReport:
                    // Same as above plus bit 20 (1048576), so the report also needs taxable
                    // payments reporting turned on.
                    criteria = ReportEnablementDecider.EnabledForPremierPlusStandard | ReportEnablementDecider.EnabledForTaxablePaymentsReporting | ReportEnablementDecider.EnabledForNZ | ReportEnablementDecider.EnabledForAU;
                    break;

                case ReportTypes.ActivityClassSummaryReport:
                case ReportTypes.ActivityTimeDetails:
                case ReportTypes.AgedPayablesDetailedSummary:
                case ReportTypes.AgedReceivablesDetail:
                case ReportTypes.AgedReceivablesSummary:
                case ReportTypes.CheckList:
                case ReportTypes.ClassStatementReport:
                case ReportTypes.GeneralLedgerTransactionListing:
                case ReportTypes.GeneralLedgerTransactionListingWithDetails:
                case ReportTypes.ManagerProductivityReport:
                case ReportTypes.TransactionJournal:
                case ReportTypes.CompanyListing:
                case ReportTypes.EmployeeClassSummaryReport:
                case ReportTypes.EmployeeListing:
                case ReportTypes.GlAccountListing:
                case ReportTypes.ItemListing:
                case ReportTypes.JobListing:
                case ReportTypes.BankStatement:
                case ReportTypes.TransactionReport:
                case ReportTypes.TaxCodeSummary:
                case ReportTypes.TableListing:
                case ReportTypes.UserMessageListing:
                case ReportTypes.AccountAging:
                case ReportTypes.AgedReceivablesReport:
                case ReportTypes.BillPayment:
                case ReportTypes.CustomReportDefinition:
                case ReportTypes.Deposits:
                case ReportTypes.Invoice:
                case ReportTypes.ItemAssemblies:
                case ReportTypes.ItemSales:
                case ReportTypes.ManufacturingOrders:
                case ReportTypes.MerchandiseMovement:
                case ReportTypes.Payment:
                case ReportTypes.Payments:
                case ReportTypes.PayrollTransaction:
                case ReportTypes.PayrollYearEnd:
                case ReportTypes.PayrunHistory:
                case ReportTypes.Purchase:
                case ReportTypes.PurchaseOrder:
                case ReportTypes.Refund:
                case ReportTypes.ReportBasedOnExistingReport:
                case ReportTypes.SalesJournalTemplate:
                case ReportTypes.SalesOrder:
                case ReportTypes.SalesQuote:
                case ReportTypes.ServiceOrderPickingSlip:
                case ReportTypes.StockMovementReport:
                case ReportTypes.StockTakeJournalTemplate:
                case ReportTypes.SuperannuationContributionsReport:
                case ReportTypes.TaxableSuperannuationContributionsReport:
                case ReportTypes.BudgetReport:
                case ReportTypes.ApActivityJournal:
                case ReportTypes.AssetListingByLocation:
                case ReportTypes.CashReceiptsJournal:
                case ReportTypes.CategoryListing:
                case ReportTypes.CategoryAuditListing:
                case ReportTypes.CreditCardReconciliationSummary:
                case ReportTypes.EmployeePayableDepreciationJournals:
                case ReportTypes.FbtAllocationReport:
                case ReportTypes.FbtVehicleUsageReport:
                case ReportTypes.FbtVehicleDetail:
                case ReportTypes.GeneralJournal:
                case ReportTypes.GstLiabilitySummary:
                case ReportTypes.InventoryAdjustmentReport:
                case ReportTypes.JobList:
                case ReportTypes.JobPlanningForCashManagementReport:
                case ReportTypes.ManufacturingOrderStatus:
                case ReportTypes.MonthlyBillingSummary:
                case ReportTypes.MonthlyBillingSummaryDetail:
                case ReportTypes.PayrunEmployeeSummary:
                case ReportTypes.ReceivableDepreciationJournals:
                case ReportTypes.ReceiptByReceiptReconciliation:
                case ReportTypes.ReceiptTotalsReconciliation:
                case ReportTypes.Recurring:
                case ReportTypes.ActivityLogReport:
                case ReportTypes.AccessMatrixReport:
                case ReportTypes.TrialBalanceReport:
                case ReportTypes.UnreconciledTransactions:
                case ReportTypes.VehicleDetail:
                case ReportTypes.VehicleSchedulingReport:
                case ReportTypes.WorkTimeAndLeaveActivity:
                case ReportTypes.WorkTimeAndLeaveDetail:
                case ReportTypes.WorkTimeAndLeaveDetailSummary:
                case ReportTypes.WorkTimeAndLeaveSummary:
                case ReportTypes.LeaveSummaryOrRunningBalance:
                case ReportTypes.CheckRemittanceReport:
                case ReportTypes.EmployerPaidLeaveTransactionReport:
                case ReportTypes.AccountingInProgressReport:
                case ReportTypes.HoldingReport:
                case ReportTypes.FindingReport:
                case ReportTypes.UnmatchedTransactionsReportV2:
                case ReportTypes.HoldingReportV2:
                case ReportTypes.MatchingReport:
                case ReportTypes.FindingReportV2:
                case ReportTypes.BankFeedRuleReport:
                case ReportTypes.BankFeedActivityReport:
                case ReportTypes.LocationListing:
                case ReportTypes.BankFeedRuleUsageReport:
                    // 15 | 3072 = 3087: every mapped product in NZ or AU, with no other
                    // conditions.
                    criteria = ReportEnablementDecider.EnabledForAllProducts | ReportEnablementDecider.EnabledForNZ | ReportEnablementDecider.EnabledForAU;
                    break;
                case ReportTypes.RevenueRecognitionReport:
                case ReportTypes.CustomerLastStatement:
                case ReportTypes.CustomerStatement:
                case ReportTypes.VendorLastStatement:
                case ReportTypes.VendorStatement:
                case ReportTypes.IncomeAccountSummary:
                case ReportTypes.ExpenseAccountSummary:
                case ReportTypes.OtherIncomeAccountSummary:
                case ReportTypes.OtherExpenseAccountSummary:
                    // Adds bit 8 (256) to 3087, so these reports are enabled only while
                    // multicurrency is off.
                    criteria = ReportEnablementDecider.EnabledForAllProducts | ReportEnablementDecider.EnabledForNZ | ReportEnablementDecider.EnabledForAU | ReportEnablementDecider.DisabledForMulticurrencyReporting;
                    break;
                case ReportTypes.CustomerReceipts:
                case ReportTypes.SalesReceiptJournal:
                case ReportTypes.VendorPayments:
                case ReportTypes.BillJournal:
                case ReportTypes.BankStatementMatchingJournal:
                case ReportTypes.GstFilingReturn:
                case ReportTypes.GstDetailedSummaryOfTransaction:
                case ReportTypes.GstCompletionReport:
                case ReportTypes.MultiCurrencyRevaluation:
                    // Adds bit 30 to 3087, so these reports are enabled only while multicurrency
                    // is on.
                    criteria = ReportEnablementDecider.EnabledForAllProducts | ReportEnablementDecider.EnabledForNZ | ReportEnablementDecider.EnabledForAU | ReportEnablementDecider.EnabledForMulticurrencyReporting;
                    break;
                case ReportTypes.FbtTaxableValueUsingLogbook:
                case ReportTypes.FbtTaxableValueUsingStatutory:
                case ReportTypes.GstPostingDetail:
                    // 15 | 1024 = 1039: any product, but NZ only.
                    criteria = ReportEnablementDecider.EnabledForAllProducts | ReportEnablementDecider.EnabledForNZ;
                    break;
                case ReportTypes.FbtVehicleLogbookDetail:
                case ReportTypes.FbtCarByFlatRateReport:
                case ReportTypes.FbtCarByLogbookReport:
                case ReportTypes.FbtEmployeePaymentSummaryDetail:
                case ReportTypes.FbtFringeBenefitsTaxReportSummary:
                case ReportTypes.FbtFringeBenefitsTaxReportSummaryTable:
                case ReportTypes.FbtVehicleRegister:
                case ReportTypes.SuperannuationGuaranteeReport:
                case ReportTypes.PpsrTradeOverview:
                case ReportTypes.PpsrTradeDetail:
                case ReportTypes.BillOfMaterials:
                case ReportTypes.CompletedManufacturingOrders:
                case ReportTypes.PpsrConfigurationsReport:
                case ReportTypes.TranslatedSalesInvoicesReconciliationReport:
                case ReportTypes.TranslatedPurchaseBillsReconciliationReport:
                case ReportTypes.TranslatedBankTransactionsReconciliationReport:
                case ReportTypes.TranslateTableItems:
                    // 12 | 3072 = 3084: Plus or Premier in either region; EnabledForAllRegions is
                    // the same value as NZ | AU.
                    criteria = ReportEnablementDecider.EnabledForPremierPlus | ReportEnablementDecider.EnabledForAllRegions;
                    break;
                case ReportTypes.PayeIrp5Report:
                case ReportTypes.PayeItr12Sars29Report:
                case ReportTypes.PayrollEmployeesWithBalancesReport:
                case ReportTypes.TaxDeclarations:
                case ReportTypes.TemporaryResidentTaxCalculator:
                case ReportTypes.UifEa202Report:
                case ReportTypes.PerformanceSetComparisonReport:
                case ReportTypes.PerformanceSetDefinitionReport:
                case ReportTypes.PerformanceSetDetailReport:
                case ReportTypes.PerformanceSetReport:
                case ReportTypes.PerformanceSetSummaryReport:
                case ReportTypes.PerformanceSetYearlyView:
                case ReportTypes.SnapshotComparisonReport:
                case ReportTypes.SnapshotDefinitionReport:
                case ReportTypes.SnapshotDetailReport:
                case ReportTypes.SnapshotReport:
                case ReportTypes.SnapshotSummaryReport:
                case ReportTypes.Valnevik_AuReportingCenter:
                case ReportTypes.PayrollMasterListing:
                case ReportTypes.PayroondorseSummary:
                case ReportTypes.EmployeeTimeCardReport:
                case ReportTypes.EmployeeExpenseReport:
                case ReportTypes.PaychequePayrunSummaryReport:
                case ReportTypes.PaychequePayrunDetailReport:
                case ReportTypes.PaychequeSingleEmployeeReport:
                case ReportTypes.PayroonStpNotViaApiReport:
                    // 12 | 2048 = 2060: Plus or Premier, AU only.
                    criteria = ReportEnablementDecider.EnabledForPremierPlus | ReportEnablementDecider.EnabledForAU;
                    break;
                case ReportTypes.PpsrEnquiryConfirmation:
                    // 8 | 3072 = 3080: Premier only, in either region.
                    criteria = ReportEnablementDecider.EnabledForPremier | ReportEnablementDecider.EnabledForAllRegions;
                    break;
            }
            // Unlisted report types return int.MinValue, which the evaluation treats as having no
            // criteria in any group.
            return criteria;
        }
    }
}
