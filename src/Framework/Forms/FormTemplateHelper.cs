/*
 * Returns form template definitions for a category and subcategory. Built-in templates come from
 * FormTypesUtil and are filtered by a FormVisibility built from the company's product profile.
 * Custom forms come from the repository and are kept when their stored template type maps to the
 * requested subcategory. The pair overloads gather built-in definitions for each pair first, then
 * query the repository once for all distinct categories found. Failures inside the per-category
 * builders are logged and yield an empty result instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Data.Models;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.API.Entities;
using System.Collections;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public class FormTemplateHelper : IFormTemplateHelper
    {
        private readonly FormVisibility _formVisibility;
        private readonly FormDataModelRepository _repository;

        /// <summary>
        /// Visibility exclusions are fixed from the profile here, so a different profile needs a
        /// new helper.
        /// </summary>
        public FormTemplateHelper(IRFCompanyDataContext context)
        {
            _formVisibility = new FormVisibility(context.ProductProfile);
            _repository = new FormDataModelRepository(context);
        }

        /// <summary>
        /// Passing FormSubCategories.None matches only templates whose subcategory is None, and
        /// custom forms are loaded too.
        /// </summary>
        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category)
        {
            return GetFormTemplateDefinitions(category, FormSubCategories.None);
        }

        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(IEnumerable<FormTemplatePair> pairs)
        {
            var allList = new List<FormTemplateDefinition>();
            var pairList = pairs.ToListWithCheck();

            // Passing false defers custom forms, so the repository is queried once below rather
            // than once per pair.
            foreach (var list in pairList.Select(p => GetFormTemplateDefinitions(p.Category, p.SubCategory, false)))
                allList.AddRange(list);

            // Categories are read from the built-in results, so a pair that yielded no built-in
            // definition adds no category and gets no custom forms.
            var customFormList = _repository.GetCustomFormsByCategory(allList.Select(x => (int?)x.TemplateInfo.Category).Distinct().ToList());

            // Each pair gets only custom forms of its own category, which FillSubCategory then
            // filters by subcategory; a pair listed twice appends its definitions twice.
            pairList.ForEach(item => FillSubCategory(
                (int?) item.SubCategory,
                allList,
                customFormList.Where(f => f.FormCategory == (int?) item.Category)
                ));

            return allList;
        }

        /// <summary>
        /// Follows the pair overload above, but the built-in templates come from the unfiltered API
        /// builder, so product and region exclusions do not apply.
        /// </summary>
        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitionsForApi(IEnumerable<FormTemplatePair> pairs)
        {
            var allList = new List<FormTemplateDefinition>();
            var pairList = pairs.ToListWithCheck();

            foreach (var list in pairList.Select(p => GetFormTemplateDefinitionsForApi(p.Category, p.SubCategory)))
                allList.AddRange(list);

            var customFormList = _repository.GetCustomFormsByCategory(allList.Select(x => (int?) x.TemplateInfo.Category).Distinct().ToList());

            pairList.ForEach(item => FillSubCategory(
                (int?) item.SubCategory,
                allList,
                customFormList.Where(f => f.FormCategory == (int?) item.Category)
            ));

            return allList;
        }

        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category, FormSubCategories subCategory)
        {
            return GetFormTemplateDefinitions(category, subCategory, true);
        }   

        /// <summary>
        /// Unlike the private builder below, this checks no visibility and never loads custom
        /// forms; FormCategories.None gives an empty list.
        /// </summary>
        private IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitionsForApi(FormCategories category, FormSubCategories subCategory)
        {
            try
            {
                var list = new List<FormTemplateDefinition>();

                if (category != FormCategories.None)
                {
                    var formList = FormTypesUtil.GetFormTemplateInfos(f => f.Category == category && f.SubCategory == subCategory).ToList();

                    if (formList.Any())
                    {
                        list.AddRange(formList.Select(item => new FormTemplateDefinition(item.FormType)));
                    }
                }

                return list;
            }
            catch (Exception e)
            {
                // Any failure is logged and yields an empty sequence instead of an exception.
                RFLogger.LogError(e);
                return Enumerable.Empty<FormTemplateDefinition>();
            }
        }

        private IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category, FormSubCategories subCategory, bool loadCustomForms)
        {
            try
            {
                var list = new List<FormTemplateDefinition>();

                // An excluded category or subcategory returns an empty list before FormTypesUtil
                // is consulted; single template types are filtered in the predicate below.
                if (!_formVisibility.IsVisible(subCategory) || !_formVisibility.IsVisible(category))
                {
                    return list;
                }

                if (category != FormCategories.None)
                {
                    var formList = FormTypesUtil.GetFormTemplateInfos(f => f.Category == category && f.SubCategory == subCategory && _formVisibility.IsVisible(f.FormType)).ToList();

                    if (formList.Any())
                    {
                        list.AddRange(formList.Select(item => new FormTemplateDefinition(item.FormType)));

                        // Custom forms are looked up only when at least one built-in template
                        // matched, so a pairing with no built-in templates returns no custom forms
                        // either.
                        if (loadCustomForms)
                        {
                            FillCustomFormsByCategory(category, subCategory, list);
                        }
                    }
                }

                return list;
            }
            catch (Exception e)
            {
                RFLogger.LogError(e);
                return Enumerable.Empty<FormTemplateDefinition>();
            }
        }

        private void FillCustomFormsByCategory(FormCategories category, FormSubCategories subCategory, List<FormTemplateDefinition> list)
        {
            // Fetches every custom form of the category; matching by subcategory happens in
            // FillSubCategory.
            var customFormsList = _repository.GetCustomFormsByCategory((int?) category);
            FillSubCategory((int?) subCategory, list, customFormsList);

        }

        /// <summary>
        /// Adds a definition for each custom form whose FormSubCategory, read as a
        /// FormTemplateType, maps through FormDataModelFactory to the requested subcategory; the
        /// mapped category is ignored and forms with a null FormSubCategory are skipped.
        /// </summary>
        private static void FillSubCategory(int? subCategory, List<FormTemplateDefinition> listDefinitions, IEnumerable<ICustomForm> formsByCategory)
        {
            int? category, subcategory;
            foreach (var item in formsByCategory)
            {
                if (item.FormSubCategory.HasValue)
                {
                    FormDataModelFactory.GetFormCategoryAndSubCategory((FormTemplateType)item.FormSubCategory.Value, out category, out subcategory);
                    if (subcategory == subCategory)
                    {
                        // Carries the custom form's name and description, whereas built-in
                        // definitions are built from the template type alone.
                        listDefinitions.Add(new FormTemplateDefinition((FormTemplateType)item.FormSubCategory.Value, item.FormName, item.Description));
                    }
                }
            }
        }      
    }
}
