/*
 * Opens the payments site's transaction list in a browser: the configured PaymentsUrl base is
 * joined with the data file GUID, serial number, medium and region into a redirect URL, and the
 * given browser utility launches it.
 */
using System.Configuration;

using VALNEVIK.Huxley.Utilities;
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    public class InvoicePaymentRedirector : IInvoicePaymentRedirector
    {
        readonly string InvoicePaymentsUrl = ConfigurationManager.AppSettings["PaymentsUrl"];

        public const string TransactionList = "transaction-list";

        public void Redirect(IBrowserUtility browserUtility, string dataFileGuid, string serialNumber, string medium, string region)
        {
            string urlToBrowse = BuildRedirectUrl(InvoicePaymentsUrl, dataFileGuid, serialNumber, medium, region);
            browserUtility.LaunchWebBrowser(urlToBrowse);
        }

        private static string BuildRedirectUrl(string domain, string dataFileGuid, string serialNumber, string medium, string region)
        {
            // With base B, GUID G, serial S, medium M and region R the result is B +
            // redirect?target=transaction-list&cdf=G&sn=S&source=ARL&medium=M&region=R; values are
            // inserted unencoded.
            return $"{domain}{"redirect?target="}{TransactionList}{"&cdf="}{dataFileGuid}{"&sn="}{serialNumber}{"&source=ARL"}{"&medium="}{medium}{"&region="}{region}";
        }
    }
}
