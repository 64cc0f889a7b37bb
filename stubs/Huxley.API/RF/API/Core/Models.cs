// Stand-in for the host's RF service contracts: the company data context that the factories are
// built on.
using System;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.API.Core.Models
{
    public interface IRFServiceContext
    {
    }

    public interface IRFCompanyDataContext : IRFServiceContext, IDisposable
    {
        IProductProfile ProductProfile { get; }

        IRFDataContext Context { get; }

        ICompany CompanyInfo { get; }

        bool HasDisposed { get; }

        /// <summary>
        /// A data service working on the company file.
        /// </summary>
        T CreateService<T>() where T : class;
    }

    /// <summary>
    /// The open company file.
    /// </summary>
    public interface IRFDataContext
    {
        RFConnection Connection { get; }

        ICompany Company { get; }

        IUIUser CurrentUser { get; }

        ComplianceRegion ComplianceRegion { get; }

        bool IsReadOnly { get; }

        /// <summary>
        /// The user's application data folder for the program, created first when asked.
        /// </summary>
        string GetCurrentUserApplicationDataPath(bool create);

        string GetVersionedCurrentUserDocumentsPath(bool create);

        string GetVersionedAllUsersDocumentsPath(bool create);

        /// <summary>
        /// Drops what was read from the company file, so the next read sees changes made since.
        /// </summary>
        void ResetCachedObjects();
    }

    public class RFConnection
    {
        public RFConnection(string database)
        {
            Database = database;
        }

        /// <summary>
        /// The company file's name.
        /// </summary>
        public string Database { get; }
    }
}
