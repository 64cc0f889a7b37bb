using System;
using System.IO;
using System.Reflection;
using Xunit;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.Reports;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.Utilities;

// The framework keeps its company settings in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    /// <summary>
    /// What the host hands the framework: a presenter with one company file open, kept in a
    /// folder of its own.
    /// </summary>
    internal static class Host
    {
        public static UIViewPresenter Presenter(ProductCode product, ComplianceRegion region, params SystemEntitlementId[] entitlements)
        {
            var folder = Path.Combine(Path.GetTempPath(), "rf-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return new UIViewPresenter
            {
                ActiveCompanyFile = new UICompanyFile
                {
                    CompanyName = "Clearwater Pty Ltd",
                    FilePath = Path.Combine(folder, "Clearwater.xml"),
                    ProductProfile = new UIProductProfile(product, region),
                    CurrentUser = new UIUser(entitlements),
                    Licence = new UILicence { DataFileGuid = new Guid("7c3f62a0-51b2-4d8e-9f1a-3b2c1d0e4f56"), SerialNumber = "612345678901" },
                    ApplicationDataPath = Path.Combine(folder, "AppData"),
                    DocumentsPath = Path.Combine(folder, "Documents"),
                    AllUsersDocumentsPath = Path.Combine(folder, "Public")
                }
            };
        }

        /// <summary>
        /// The reports factory the program builds for a company. The factory derives from a WPF
        /// class that tests cannot name, so it is reached through its interface.
        /// </summary>
        public static IReportsFactory ReportsFactory(RFCompanyDataContext company)
        {
            return (IReportsFactory)Activator.CreateInstance(typeof(VALNEVIK.Huxley.RF.Framework.Reports.ReportsFactory), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { company }, null);
        }

        /// <summary>
        /// The forms factory the program builds for a company, reached through its interface.
        /// </summary>
        public static IFormsFactory FormsFactory(RFCompanyDataContext company)
        {
            return (IFormsFactory)Activator.CreateInstance(typeof(VALNEVIK.Huxley.RF.Framework.Forms.FormsFactory), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { company }, null);
        }

        public static RFCompanyDataContext Company(ProductCode product = ProductCode.Premier, ComplianceRegion region = ComplianceRegion.Australia)
        {
            return new RFCompanyDataContext(Presenter(product, region));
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
}
