// Stand-in for the host's UI contracts that the framework is handed: the presenter with its open
// company file, the user and the product profile.
using System;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.UI.API.Base
{
    public enum UIViewType
    {
        CompanyInfo
    }

    public interface IUIViewPresenter
    {
        IUIProductProfile ProductProfile { get; }

        IUICompanyFile ActiveCompanyFile { get; }
    }

    public interface IUICompanyFile
    {
        string CompanyName { get; }

        /// <summary>
        /// Where the company file is kept.
        /// </summary>
        string FilePath { get; }

        bool IsReadOnly { get; }

        bool IsOnlineFile { get; }

        IUILicence Licence { get; }

        IUIProductProfile ProductProfile { get; }

        IUIUser CurrentUser { get; }

        /// <summary>
        /// The signed-in user's application data folder for the program.
        /// </summary>
        string ApplicationDataPath { get; }

        string DocumentsPath { get; }

        string AllUsersDocumentsPath { get; }
    }

    public interface IUILicence
    {
        Guid DataFileGuid { get; }

        string SerialNumber { get; }
    }

    public interface IUIUser
    {
        EntitlementCheckResult HasEntitlement(SystemEntitlementId entitlement);
    }

    public interface IUIProductProfile : IProductProfile
    {
    }
}
