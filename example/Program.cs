/*
 * Writes a sample company file under the user's application-data folder on first run, then passes
 * a presenter describing that company to the report framework wrapper, opens the report index, one
 * report and the forms gallery, and runs the WPF message loop until the last window closes.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.Framework;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Example
{
    /// <summary>
    /// Opens the Index to Reports, a report and the forms gallery for one company, as the host
    /// program does.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // All sample data sits under one folder in the roaming application-data path, and the
            // presenter's data and document paths below point inside it too.
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Huxley RF Example");
            var companyFile = Path.Combine(folder, "Clearwater.xml");
            Directory.CreateDirectory(folder);
            // The XML is written only when the file is missing, so changes to an existing sample
            // file survive later runs. Deleting the file brings the seed data back on the next
            // start.
            if (!File.Exists(companyFile))
            {
                // Both rows are tagged with BalanceSheetSummary, the same report type that is run
                // below. The record holds one invoice with a single line.
                new XDocument(new XElement("companyfile",
                    new XElement("settings", new XAttribute("currentfinancialyear", 2025), new XAttribute("financialyearstart", new DateTime(2024, 7, 1))),
                    new XElement("payeenumber", "123456"),
                    new XElement("row", new XAttribute("report", ReportTypes.BalanceSheetSummary), "Total Assets 125,000.00"),
                    new XElement("row", new XAttribute("report", ReportTypes.BalanceSheetSummary), "Total Liabilities 40,000.00"),
                    new XElement("record", new XAttribute("id", 1), "Invoice 00000001", new XElement("line", "2 x Widget 50.00")))).Save(companyFile);
            }

            // The current user is given every value of SystemEntitlementId, read with
            // Enum.GetValues, so each entitlement the enum names is granted.
            var presenter = new UIViewPresenter
            {
                ActiveCompanyFile = new UICompanyFile
                {
                    CompanyName = "Clearwater Pty Ltd",
                    FilePath = companyFile,
                    ProductProfile = new UIProductProfile(ProductCode.Premier, ComplianceRegion.Australia),
                    CurrentUser = new UIUser((SystemEntitlementId[])Enum.GetValues(typeof(SystemEntitlementId))),
                    Licence = new UILicence { DataFileGuid = Guid.NewGuid(), SerialNumber = "612345678901" },
                    ApplicationDataPath = Path.Combine(folder, "AppData"),
                    DocumentsPath = Path.Combine(folder, "Documents"),
                    AllUsersDocumentsPath = Path.Combine(folder, "Public Documents")
                }
            };

            IReportFactoryWrapper wrapper = new ReportFactoryWrapper();
            // The presenter, and with it the company, reaches the wrapper only through this call.
            // That is why it comes before the calls that open windows.
            wrapper.Initalise(presenter);
            wrapper.GetReportsFactory().ShowReportSelctionWindow();
            wrapper.RunReport(ReportTypes.BalanceSheetSummary);
            wrapper.GetFormsFactory().ShowFormSelectionWindow();

            // OnLastWindowClose ends the loop that Run starts once the last of the windows opened
            // above is closed. Run blocks this STA thread until then.
            Application.Current.ShutdownMode = ShutdownMode.OnLastWindowClose;
            Application.Current.Run();
        }
    }
}
