/*
 * Checks ReportsAccessMappingUtility.IsReportGroupAccessible, which tests a report group against
 * region, product and the user's entitlements, and returns Allow or the kind of refusal.
 */
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.Framework.UAC;
using VALNEVIK.Huxley.UI.API.Base;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class ReportAccessTests
    {
        [Fact]
        public void EmbeddedMappingsGrantAGroupToAnEntitledUser()
        {
            var result = ReportsAccessMappingUtility.IsReportGroupAccessible(ReportGroups.Sales, ComplianceRegion.Australia, ProductCode.Premier, new UIUser(SystemEntitlementId.ARRDPS));

            Assert.Equal(ReportAccessControlResult.Allow, result);
        }

        /// <summary>
        /// UK refuses on region for both product codes, so region is checked before product; in NZ
        /// the region passes and the basic product is refused.
        /// </summary>
        [Theory]
        [InlineData(ComplianceRegion.UK, ProductCode.Premier, ReportAccessControlResult.DenyForRegion)]
        [InlineData(ComplianceRegion.UK, ProductCode.AccountRightBasics, ReportAccessControlResult.DenyForRegion)]
        [InlineData(ComplianceRegion.NZ, ProductCode.AccountRightBasics, ReportAccessControlResult.DenyForProduct)]
        public void TheFirstFailingConditionNamesTheRefusal(ComplianceRegion region, ProductCode product, ReportAccessControlResult expected)
        {
            var result = ReportsAccessMappingUtility.IsReportGroupAccessible(ReportGroups.Payroll, region, product, new UIUser());

            Assert.Equal(expected, result);
        }

        [Fact]
        public void AUserWithoutAMappedEntitlementIsRefused()
        {
            // Region and product pass here, so a user with no entitlements is refused as a user.
            var result = ReportsAccessMappingUtility.IsReportGroupAccessible(ReportGroups.Banking, ComplianceRegion.NewZealand, ProductCode.Enterprise, new UIUser());

            Assert.Equal(ReportAccessControlResult.DenyForUser, result);
        }
    }
}
