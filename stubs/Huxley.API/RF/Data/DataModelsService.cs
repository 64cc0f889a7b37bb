// Stand-in for the host's data-model services: company settings for reports, custom reports, and
// the custom forms kept in the company file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Data.Models.FormsDataModels.Base;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Data.Models.DataModelsService
{
    public static class RFDataViewModelFactory
    {
        public static IRFCompanyDataContext CompanyDataContext { get; private set; }

        public static IProductProfile ProductProfile { get; private set; }

        public static bool TaxablePaymentsReporting { get; set; }

        public static bool UseMultiCurrency { get; set; }

        public static bool IsMulticurrencyEnabled => UseMultiCurrency;

        public static int CurrentFinancialYear { get; set; }

        public static DateTime CurrentFinancialYearStartDate { get; set; }

        /// <summary>
        /// The financial year reports are run for; the current one when none is chosen.
        /// </summary>
        public static int? FiscalYear { get; set; }

        public static int GetFiscalYear()
        {
            return FiscalYear ?? CurrentFinancialYear;
        }

        /// <summary>
        /// Opens one of the host's views on a record, and gives back how it was closed. The
        /// company information view edits the payee number in the company file.
        /// </summary>
        public static object ShowUIViewDialog(UIViewType viewType, EntityInfo entityInfo)
        {
            var company = (RFCompanyDataContext)CompanyDataContext;
            using (var form = new System.Windows.Forms.Form { Text = "Company Information", Width = 360, Height = 150 })
            {
                var payeeNumber = new System.Windows.Forms.TextBox { Text = company.PayeeNumber, Left = 120, Top = 15, Width = 200 };
                var ok = new System.Windows.Forms.Button { Text = "OK", DialogResult = System.Windows.Forms.DialogResult.OK, Left = 160, Top = 60 };
                var cancel = new System.Windows.Forms.Button { Text = "Cancel", DialogResult = System.Windows.Forms.DialogResult.Cancel, Left = 245, Top = 60 };
                form.Controls.AddRange(new System.Windows.Forms.Control[] { new System.Windows.Forms.Label { Text = "Payee number", Left = 15, Top = 18 }, payeeNumber, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                var result = form.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK && entityInfo.EditMode == EditMode.ForUpdate)
                {
                    company.Update(records => records.Root.SetElementValue("payeenumber", payeeNumber.Text));
                }

                return result;
            }
        }

        /// <summary>
        /// Takes the company's settings from its company file; a setting the file does not hold
        /// keeps its value.
        /// </summary>
        public static void Initilaise(IRFCompanyDataContext companyDataContext)
        {
            CompanyDataContext = companyDataContext;
            ProductProfile = companyDataContext.ProductProfile;
            var settings = ((RFCompanyDataContext)companyDataContext).Execute(records => records.Root.Element("settings"));
            if (settings != null)
            {
                CurrentFinancialYear = (int?)settings.Attribute("currentfinancialyear") ?? CurrentFinancialYear;
                CurrentFinancialYearStartDate = (DateTime?)settings.Attribute("financialyearstart") ?? CurrentFinancialYearStartDate;
                UseMultiCurrency = (bool?)settings.Attribute("multicurrency") ?? UseMultiCurrency;
                TaxablePaymentsReporting = (bool?)settings.Attribute("taxablepayments") ?? TaxablePaymentsReporting;
            }
        }

        /// <summary>
        /// Forgets the company data context.
        /// </summary>
        public static void Clean()
        {
            CompanyDataContext = null;
        }

        /// <summary>
        /// The custom reports saved in the custom reports folder, in name order; files that are not
        /// custom reports are passed over.
        /// </summary>
        public static IList<ICustomReport> GetCustomReportsDetails()
        {
            var folder = RFApplicationService.LocalMachineCustomReportsPath;
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new List<ICustomReport>();
            }

            var reports = new List<ICustomReport>();
            foreach (var file in Directory.GetFiles(folder, "*.xml"))
            {
                try
                {
                    reports.Add(CustomReport.Load(file));
                }
                catch (InvalidOperationException)
                {
                }
            }

            return reports.OrderBy(r => r.ReportName, StringComparer.CurrentCultureIgnoreCase).ToList();
        }

        public static ICustomReport GetCustomReportByName(string reportName)
        {
            return GetCustomReportsDetails().FirstOrDefault(r => string.Equals(r.ReportName, reportName, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Deletes the file of every custom report of that name.
        /// </summary>
        public static void RemoveCustomReport(string reportName)
        {
            foreach (var report in GetCustomReportsDetails().OfType<CustomReport>().Where(r => string.Equals(r.ReportName, reportName, StringComparison.OrdinalIgnoreCase)))
            {
                File.Delete(report.FileName);
            }
        }
    }

    public static class FormDataModelFactory
    {
        public static void GetFormCategoryAndSubCategory(FormTemplateType formType, out int? category, out int? subCategory)
        {
            var info = FormTypesUtil.GetFormTemplateInfo(formType);
            category = (int?)info?.Category;
            subCategory = (int?)info?.SubCategory;
        }
    }

    public class CustomForm : ICustomForm
    {
        public string FormName { get; set; }

        public string Description { get; set; }

        public int? FormCategory { get; set; }

        public int? FormSubCategory { get; set; }

        public IEnumerable<byte> FormData { get; set; }
    }

    /// <summary>
    /// The custom forms kept in the company file.
    /// </summary>
    public class FormDataModelRepository
    {
        private readonly RFCompanyDataContext _context;

        public FormDataModelRepository(IRFCompanyDataContext context)
        {
            _context = (RFCompanyDataContext)context;
        }

        public IEnumerable<ICustomForm> GetAllCustomFormDefinitions()
        {
            return _context.Execute(records => records.Root.Elements("customform").Select(ToCustomForm).ToList());
        }

        public ICustomForm GetCustomFormByNameAndType(string formName, int formType)
        {
            return GetAllCustomFormDefinitions().FirstOrDefault(f => string.Equals(f.FormName, formName, StringComparison.OrdinalIgnoreCase) && f.FormSubCategory == formType);
        }

        public IEnumerable<ICustomForm> GetCustomFormsByCategory(int? category)
        {
            return GetAllCustomFormDefinitions().Where(f => f.FormCategory == category).ToList();
        }

        public IEnumerable<ICustomForm> GetCustomFormsByCategory(IList<int?> categories)
        {
            return GetAllCustomFormDefinitions().Where(f => categories.Contains(f.FormCategory)).ToList();
        }

        /// <summary>
        /// A form saved under the name and type of another replaces it.
        /// </summary>
        public void SaveCustomForm(ICustomForm form)
        {
            RemoveCustomForm(form.FormName, form.FormSubCategory);
            _context.Update(records => records.Root.Add(new XElement("customform",
                new XAttribute("name", form.FormName),
                new XAttribute("description", form.Description ?? string.Empty),
                new XAttribute("category", form.FormCategory ?? -1),
                new XAttribute("type", form.FormSubCategory ?? -1),
                Convert.ToBase64String((form.FormData ?? new byte[0]).ToArray()))));
        }

        /// <summary>
        /// With no form type, every custom form of that name goes.
        /// </summary>
        public void RemoveCustomForm(string formName, int? formType)
        {
            _context.Update(records => records.Root.Elements("customform")
                .Where(f => string.Equals((string)f.Attribute("name"), formName, StringComparison.OrdinalIgnoreCase)
                    && (formType == null || (int)f.Attribute("type") == formType))
                .Remove());
        }

        /// <summary>
        /// The records of the company file with those ids.
        /// </summary>
        public IList<FormBaseModel> GetRecords(IEnumerable<int> ids)
        {
            var wanted = new HashSet<int>(ids);
            return _context.Execute(records => records.Root.Elements("record")
                .Where(r => wanted.Contains((int)r.Attribute("id")))
                .Select(r => new FormBaseModel { Id = (int)r.Attribute("id"), Uid = (Guid?)r.Attribute("uid"), Text = string.Concat(r.Nodes().OfType<XText>().Select(t => t.Value)).Trim(), Lines = r.Elements("line").Select(l => l.Value).ToList() })
                .ToList());
        }

        /// <summary>
        /// Points the company's default form of that type back at the standard layout when it is
        /// the form being deleted.
        /// </summary>
        public void CheckAndResetCompanyDefaultForms(CompanyDefaultFormType formType, string formName, string defaultFormName)
        {
            _context.Update(records => records.Root.Elements("defaultform")
                .Where(d => (string)d.Attribute("type") == formType.ToString() && string.Equals((string)d.Attribute("name"), formName, StringComparison.OrdinalIgnoreCase))
                .ToList().ForEach(d => d.SetAttributeValue("name", defaultFormName)));
        }

        /// <summary>
        /// Forgets the form as any user's default for the sub-category.
        /// </summary>
        public void CheckAndDeleteUserPropertyDefaultForms(string subCategory, string formName)
        {
            _context.Update(records => records.Root.Elements("userdefaultform")
                .Where(d => (string)d.Attribute("subcategory") == subCategory && string.Equals((string)d.Attribute("name"), formName, StringComparison.OrdinalIgnoreCase))
                .Remove());
        }

        /// <summary>
        /// Forgets the form as the one last printed for a customer's invoices or statements.
        /// </summary>
        public void CheckAndResetCustomerSellingDetailsPrintedForms(string formName)
        {
            _context.Update(records =>
            {
                foreach (var attribute in records.Root.Elements("customer").Attributes()
                    .Where(a => (a.Name == "lastinvoiceform" || a.Name == "laststatementform") && string.Equals(a.Value, formName, StringComparison.OrdinalIgnoreCase)).ToList())
                {
                    attribute.Remove();
                }
            });
        }

        private static ICustomForm ToCustomForm(XElement element)
        {
            var category = (int)element.Attribute("category");
            var type = (int)element.Attribute("type");
            return new CustomForm
            {
                FormName = (string)element.Attribute("name"),
                Description = (string)element.Attribute("description"),
                FormCategory = category < 0 ? (int?)null : category,
                FormSubCategory = type < 0 ? (int?)null : type,
                FormData = Convert.FromBase64String(element.Value)
            };
        }
    }
}
