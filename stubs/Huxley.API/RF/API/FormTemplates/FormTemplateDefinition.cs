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
    }

    public class FormTemplatePair
    {
        public FormCategories Category { get; set; }

        public FormSubCategories SubCategory { get; set; }
    }
}
