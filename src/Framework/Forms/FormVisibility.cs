/*
 * Decides whether a form category, subcategory or template type is shown, using three exclusion
 * sets built once from the product profile. The sets cascade: excluded categories pull in their
 * non-None subcategories, and excluded subcategories pull in their template types. Each level then
 * adds its own product-code and compliance-region rules. IsVisible is a plain membership test, so
 * anything no rule names is visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.API.Configuration;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    /// <summary>
    /// Exclusion sets are computed once, on construction, from the product code and compliance
    /// region of the profile given. Later changes to either are not picked up.
    /// </summary>
    public class FormVisibility
    {
        private readonly IProductProfile _productProfile;
        private ISet<FormCategories> _categoryExclusionList;
        private ISet<FormSubCategories> _subCategoryExclusionList;
        private ISet<FormTemplateType> _formExclusionList;

        /// <summary>
        /// The build calls must run in this order because each one reads the set produced by the
        /// call before it.
        /// </summary>
        public FormVisibility(IProductProfile productProfile)
        {
            _productProfile = productProfile;
            _categoryExclusionList = new HashSet<FormCategories>();
            _subCategoryExclusionList = new HashSet<FormSubCategories>();
            _formExclusionList = new HashSet<FormTemplateType>();
            BuildCategoryExclusionList();
            BuildSubCategoryExclusionList(_categoryExclusionList);
            BuildFormExclusionList(_subCategoryExclusionList);
        }

        /// <summary>
        /// This method is the actual rule on whether we should see the form
        /// </summary>
        /// <param name="formCategory">Form Category</param>
        public bool IsVisible(FormCategories formCategory)
        {
            // No rule adds FormCategories.None, so it is always visible.
            return !_categoryExclusionList.Contains(formCategory);
        }

        /// <summary>
        /// This method is the actual rule on whether we should see the form
        /// </summary>
        /// <param name="formSubCategory">Form Sub Category</param>
        public bool IsVisible(FormSubCategories formSubCategory)
        {
            return !_subCategoryExclusionList.Contains(formSubCategory);
        }

        /// <summary>
        /// This method is the actual rule on whether we should see the form
        /// </summary>
        /// <param name="formTemplateType">Form Template Type</param>
        public bool IsVisible(FormTemplateType formTemplateType)
        {
            // FormTemplateType.None is filtered out of the cascade and named by no rule, so it is
            // never excluded.
            return !_formExclusionList.Contains(formTemplateType);
        }

        #region Setup Functions

        /// <summary>
        /// AccountOnline hides purchase transaction forms; lower editions and any Japan-region
        /// profile also hide system formats and POS.
        /// </summary>
        private void BuildCategoryExclusionList()
        {
            _categoryExclusionList = new HashSet<FormCategories>();

            Action<FormCategories> addToList = t => _categoryExclusionList.Add(t);

            if (_productProfile.ProductCode == ProductCode.AccountOnline)
            {
                addToList(FormCategories.PurchasesTransactionForms);
            }

            // Relies on ProductCode declaration order: any code declared below VALNEVIKBusiness
            // counts as a lower edition.
            if (_productProfile.ProductCode < ProductCode.VALNEVIKBusiness || _productProfile.ComplianceRegion == ComplianceRegion.Japan)
            {
                addToList(FormCategories.SystemFormats);
                addToList(FormCategories.POS);
            }
        }
        private void BuildSubCategoryExclusionList(IEnumerable<FormCategories> categoriesExcluded)        {
            _subCategoryExclusionList = new HashSet<FormSubCategories>();

            Action<FormSubCategories> addToList = t => _subCategoryExclusionList.Add(t);

            // Adds the non-None subcategory of every template in an excluded category; for
            // example, an AccountOnline profile excludes PurchasesTransactionForms, so each
            // subcategory used by its templates becomes excluded. Templates whose subcategory is
            // None are not carried down, so IsVisible on their type stays true unless another rule
            // names it.
            foreach (var list in categoriesExcluded.Select(c => FormTypesUtil.GetFormTemplateInfos(f => f.Category == c)))
                list.Where(t => t.SubCategory != FormSubCategories.None).ForEach(t => addToList(t.SubCategory));
                                                                
            // These four are hidden for AccountOnline on top of whatever cascaded from excluded
            // categories.
            if (_productProfile.ProductCode == ProductCode.AccountOnline)
            {
                addToList(FormSubCategories.AgedDebtorsOrBalances);
                addToList(FormSubCategories.Remittance);
                addToList(FormSubCategories.Proposal);
                addToList(FormSubCategories.EFTConsent);
            }          

            // Unlike the category rule, the Japan region alone does not trigger these.
            if (_productProfile.ProductCode < ProductCode.VALNEVIKBusiness)
            {                
                addToList(FormSubCategories.DBF);
                addToList(FormSubCategories.AABasedCustomTransactionForms);
            }            
        }
        private void BuildFormExclusionList(IEnumerable<FormSubCategories> subCategoriesExcluded)
        {
            _formExclusionList = new HashSet<FormTemplateType>();

            Action<FormTemplateType> addToList = t => _formExclusionList.Add(t);

            // Every template type under an excluded subcategory is excluded, except
            // FormTemplateType.None.
            foreach(var list in subCategoriesExcluded.Select(c => FormTypesUtil.GetFormTemplateInfos(f => f.SubCategory == c)))           
                list.Where(t => t.FormType != FormTemplateType.None).ForEach(t => addToList(t.FormType));

            if (_productProfile.ProductCode < ProductCode.VALNEVIKBusiness)
            {
                addToList(FormTemplateType.AppPaymentRemittance);
            }

            // A lower-edition Japan profile adds AppPaymentRemittance twice, and the set keeps one
            // entry.
            if (_productProfile.ComplianceRegion == ComplianceRegion.Japan)
            {
                addToList(FormTemplateType.AppPaymentRemittance);
                // AccountOnline in Japan also hides the quote and order templates below.
                if (_productProfile.ProductCode == ProductCode.AccountOnline)
                {
                    addToList(FormTemplateType.QuoteDouble);
                    addToList(FormTemplateType.QuoteTotalProfitWithinAmount);
                    addToList(FormTemplateType.SalesQuote);
                    addToList(FormTemplateType.SummarySalesQuote);
                    addToList(FormTemplateType.PurchaseOrder);
                    addToList(FormTemplateType.POSubOrder);
                    addToList(FormTemplateType.SalesOrder);
                    addToList(FormTemplateType.OrderSubOrder);
                }
            }
        }

        #endregion Setup Functions
    }
}
