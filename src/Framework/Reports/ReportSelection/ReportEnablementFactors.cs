/*
 * Carries the product, region, taxable payments and multicurrency settings that
 * ReportEnablementDecider tests a report's criteria bits against.
 */
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
    public class ReportEnablementFactors
    {
        public ProductCode ProductCode { get; set; }
        public ComplianceRegion ComplianceRegion { get; set; }
        public bool TaxablePaymentsReporting { get; set; }
        public bool IsMulticurrencyEnabled { get; set; }
    }
}
