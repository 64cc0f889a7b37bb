// Stand-in for the host's UI contracts that the framework is handed.
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.UI.API.Base
{
    public interface IUIUser
    {
        EntitlementCheckResult HasEntitlement(SystemEntitlementId entitlement);
    }

    public interface IUIProductProfile : IProductProfile
    {
    }
}
