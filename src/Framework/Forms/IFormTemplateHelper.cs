/*
 * Declares a contract for looking up form template definitions by category, by category and
 * subcategory, or from given template pairs.
 */
namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    using VALNEVIK.Huxley.RF.API.FormTemplates;
    using System.Collections.Generic;

    public interface IFormTemplateHelper
    {
        IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category);
        /// <summary>
        /// Selects by a caller-supplied sequence of pairs rather than by category filters.
        /// </summary>
        IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(IEnumerable<FormTemplatePair> pairs);
        IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category, FormSubCategories subCategory);
    }
}
