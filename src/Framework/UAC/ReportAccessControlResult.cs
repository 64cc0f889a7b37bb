/*
 * Report access check outcomes; Deny is zero, so the default value denies.
 */
namespace VALNEVIK.Huxley.RF.Framework.UAC
{
    public enum ReportAccessControlResult
    {
        Deny = 0,
        DenyForProduct = 1,
        DenyForRegion = 2,
        DenyForUser = 3,
        Allow = 4
    }
}
