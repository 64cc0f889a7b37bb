/*
 * Checks that running the online report from the reports factory makes the browser open a payments
 * address built from the active company file's identifiers, the source and medium tags, and the
 * company's region.
 */
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class InvoicePaymentRedirectorTests
    {
        [Fact]
        public void TheOnlineReportOpensThePaymentsOfTheActiveCompanyFile()
        {
            var presenter = Host.Presenter(ProductCode.Premier, ComplianceRegion.UK);
            RFApplicationService.UIViewPresenter = presenter;
            var browser = new Browser();

            Host.ReportsFactory(new RFCompanyDataContext(presenter)).RunOnlineReport(browser);

            Assert.Equal("https://payments.test.invalid/redirect?target=transaction-list&cdf=7c3f62a0-51b2-4d8e-9f1a-3b2c1d0e4f56&sn=612345678901&source=ARL&medium=reports&region=UK", browser.LaunchedUrl);
        }
    }
}
