// Stand-in for the host's form template definition: a built-in template or a custom form saved
// from one.
namespace VALNEVIK.Huxley.RF.API.FormTemplates
{
    public class FormTemplateDefinition
    {
        public FormTemplateDefinition(FormTemplateType templateType)
        {
            TemplateType = templateType;
            TemplateInfo = FormTypesUtil.GetFormTemplateInfo(templateType);
            FormTemplateName = TemplateInfo?.FormTemplateDisplayName;
            Name = FormTemplateName;
            IsBaseTemplate = true;
        }

        public FormTemplateDefinition(FormTemplateType templateType, string name, string description)
            : this(templateType)
        {
            FormTemplateName = name;
            Name = name;
            Description = description;
            IsBaseTemplate = false;
        }

        public FormTemplateType TemplateType { get; }

        public FormTemplateInfo TemplateInfo { get; }

        public string Name { get; }

        public string FormTemplateName { get; }

        public string Description { get; }

        public bool IsBaseTemplate { get; }

        /// <summary>
        /// A definition of a template that the catalogue holds.
        /// </summary>
        public bool IsValid => TemplateInfo != null;

        public bool IsValidCustomForm => !IsBaseTemplate && IsValid && !string.IsNullOrEmpty(Name);

        /// <summary>
        /// The same template, and for a custom form the same name.
        /// </summary>
        public bool DefinitionEquals(FormTemplateDefinition other)
        {
            return other != null && other.TemplateType == TemplateType && other.IsBaseTemplate == IsBaseTemplate
                && string.Equals(other.Name, Name, System.StringComparison.OrdinalIgnoreCase);
        }
    }

    public class FormTemplatePair
    {
        public FormCategories Category { get; set; }

        public FormSubCategories SubCategory { get; set; }
    }
}
