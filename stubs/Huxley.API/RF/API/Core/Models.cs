// Stand-in for the host's RF service contracts: the company data context that the factories are
// built on.
using System;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.RF.API.Core.Models
{
    public interface IRFServiceContext
    {
    }

    public interface IRFCompanyDataContext : IRFServiceContext, IDisposable
    {
        IProductProfile ProductProfile { get; }

        IRFDataContext Context { get; }

        bool HasDisposed { get; }
    }

    /// <summary>
    /// The open company file.
    /// </summary>
    public interface IRFDataContext
    {
        RFConnection Connection { get; }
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
