/*
 * Declares one call that redirects invoice payment through a browser utility, given four strings.
 */
using VALNEVIK.Huxley.Utilities;
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    public interface IInvoicePaymentRedirector
    {
        void Redirect (IBrowserUtility browserUtility, string dataFileGuid, string serialNumber, string medium, string region);
    }
}
