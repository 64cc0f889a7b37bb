using VALNEVIK.Huxley.RF.Framework.Reports;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class InvoicePaymentRedirectorTests
    {
        [Fact]
        public void TheBrowserOpensTheTransactionListOfTheCompanyFile()
        {
            var browser = new Browser();

            new InvoicePaymentRedirector().Redirect(browser, "file-guid", "SN42", "reports", "AU");

            Assert.Equal("https://payments.test.invalid/redirect?target=transaction-list&cdf=file-guid&sn=SN42&source=ARL&medium=reports&region=AU", browser.LaunchedUrl);
        }
    }
}
