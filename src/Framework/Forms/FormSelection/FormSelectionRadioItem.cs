/*
 * Displays one form template as a radio button, like FormSelectionRadioButton but without
 * custom-form deletion. Checking it unchecks the instance of this class checked last and reports
 * its form to the nearest FormSelectionTree ancestor. It then records itself in a static field.
 */
using VALNEVIK.Huxley.RF.API.FormTemplates;
using System.Windows;
using System.Windows.Controls;

namespace VALNEVIK.Huxley.RF.Framework.Forms.FormSelection
{
    public class FormSelectionRadioItem : RadioButton
    {
        /// <summary>
        /// Separate from FormSelectionRadioButton's field, so checking one of these does not
        /// uncheck a FormSelectionRadioButton, or the reverse.
        /// </summary>
        static FormSelectionRadioItem _currentlyChecked;
        public FormSelectionRadioItem()
        {
            // Uses the style under the string key "formRadioButtonStyle", not a type key.
            this.SetResourceReference(FrameworkElement.StyleProperty, "formRadioButtonStyle");
        }
        public FormSelectionRadioItem(FormTemplateDefinition form)
            : this()
        {
            this.DataContext = form;
            this.Content = form.IsBaseTemplate ? form.FormTemplateName : string.Format("{0}", form.Name.PadRight(20));
        }
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            UnCheckOthersInTree();
            FormSelectionTree parent = FindParent();
            if (parent != null)
            {
                parent.RaiseFormSelectedEvent(this.DataContext as FormTemplateDefinition);
            }
            _currentlyChecked = this;
        }
        private FormSelectionTree FindParent()
        {
            FrameworkElement parent = this.Parent as FrameworkElement;
            while (parent != null && !(parent is FormSelectionTree))
            {
                parent = parent.Parent as FrameworkElement;
            }
            return parent as FormSelectionTree;
        }
        private void UnCheckOthersInTree()
        {
            if (_currentlyChecked != null && _currentlyChecked != this)
            {
                _currentlyChecked.IsChecked = false;
            }
        }
    }
}
