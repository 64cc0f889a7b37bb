using System.Collections.Generic;
using Xunit;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.Utilities;

// The framework keeps its company settings in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    internal class Profile : IUIProductProfile
    {
        public Profile(ProductCode productCode, ComplianceRegion complianceRegion)
        {
            ProductCode = productCode;
            ComplianceRegion = complianceRegion;
        }

        public ProductCode ProductCode { get; }

        public ComplianceRegion ComplianceRegion { get; }
    }

    internal class User : IUIUser
    {
        private readonly HashSet<SystemEntitlementId> _entitlements;

        public User(params SystemEntitlementId[] entitlements)
        {
            _entitlements = new HashSet<SystemEntitlementId>(entitlements);
        }

        public EntitlementCheckResult HasEntitlement(SystemEntitlementId entitlement)
        {
            return _entitlements.Contains(entitlement) ? EntitlementCheckResult.Found : EntitlementCheckResult.NotFound;
        }
    }

    internal class Browser : IBrowserUtility
    {
        public string LaunchedUrl { get; private set; }

        public void LaunchWebBrowser(string url)
        {
            LaunchedUrl = url;
        }
    }

    internal class CompanyData : IRFCompanyDataContext, IRFDataContext
    {
        public CompanyData(string companyFile, IProductProfile productProfile)
        {
            Connection = new RFConnection(companyFile);
            ProductProfile = productProfile;
        }

        public IProductProfile ProductProfile { get; }

        public IRFDataContext Context => this;

        public RFConnection Connection { get; }

        public bool HasDisposed { get; private set; }

        public void Dispose()
        {
            HasDisposed = true;
        }
    }
}
