// Stand-in for the host's data-model services: company settings for reports, and the custom forms
// kept in each company file.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.FormTemplates;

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

        public static void Initilaise(IRFCompanyDataContext companyDataContext)
        {
            CompanyDataContext = companyDataContext;
            ProductProfile = companyDataContext.ProductProfile;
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
    /// The custom forms of each company file, by the file's name.
    /// </summary>
    public class FormDataModelRepository
    {
        private static readonly Dictionary<string, List<CustomForm>> CompanyForms = new Dictionary<string, List<CustomForm>>(StringComparer.OrdinalIgnoreCase);

        private readonly List<CustomForm> _forms;

        public FormDataModelRepository(IRFCompanyDataContext context)
        {
            var database = context.Context.Connection.Database;
            lock (CompanyForms)
            {
                if (!CompanyForms.TryGetValue(database, out _forms))
                {
                    CompanyForms.Add(database, _forms = new List<CustomForm>());
                }
            }
        }

        public void SaveCustomForm(CustomForm form)
        {
            RemoveCustomForm(form.FormName, form.FormSubCategory);
            _forms.Add(form);
        }

        /// <summary>
        /// With no form type, every custom form of that name goes.
        /// </summary>
        public void RemoveCustomForm(string formName, int? formType)
        {
            _forms.RemoveAll(f => string.Equals(f.FormName, formName, StringComparison.OrdinalIgnoreCase)
                && (formType == null || f.FormSubCategory == formType));
        }

        public IEnumerable<ICustomForm> GetCustomFormsByCategory(int? category)
        {
            return _forms.Where(f => f.FormCategory == category).ToList();
        }

        public IEnumerable<ICustomForm> GetCustomFormsByCategory(IList<int?> categories)
        {
            return _forms.Where(f => categories.Contains(f.FormCategory)).ToList();
        }
    }
}
