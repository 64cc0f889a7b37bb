// Stand-in for the host program's side of the framework: the presenter that the host hands to
// the framework, and the open company file, its user and licence. The host fills them in.
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.UI.API.Base
{
    public class UIViewPresenter : IUIViewPresenter
    {
        public IUIProductProfile ProductProfile => ActiveCompanyFile?.ProductProfile;

        public IUICompanyFile ActiveCompanyFile { get; set; }
    }

    public class UICompanyFile : IUICompanyFile
    {
        public string CompanyName { get; set; }

        public string FilePath { get; set; }

        public bool IsReadOnly { get; set; }

        public bool IsOnlineFile { get; set; }

        public IUILicence Licence { get; set; }

        public IUIProductProfile ProductProfile { get; set; }

        public IUIUser CurrentUser { get; set; }

        public string ApplicationDataPath { get; set; }

        public string DocumentsPath { get; set; }

        public string AllUsersDocumentsPath { get; set; }
    }

    public class UIProductProfile : IUIProductProfile
    {
        public UIProductProfile(ProductCode productCode, ComplianceRegion complianceRegion)
        {
            ProductCode = productCode;
            ComplianceRegion = complianceRegion;
        }

        public ProductCode ProductCode { get; }

        public ComplianceRegion ComplianceRegion { get; }
    }

    public class UILicence : IUILicence
    {
        public Guid DataFileGuid { get; set; }

        public string SerialNumber { get; set; }
    }

    public class UIUser : IUIUser
    {
        private readonly HashSet<SystemEntitlementId> _entitlements;

        public UIUser(params SystemEntitlementId[] entitlements)
        {
            _entitlements = new HashSet<SystemEntitlementId>(entitlements);
        }

        public EntitlementCheckResult HasEntitlement(SystemEntitlementId entitlement)
        {
            return _entitlements.Contains(entitlement) ? EntitlementCheckResult.Found : EntitlementCheckResult.NotFound;
        }
    }
}
