/*
 * Displays one form template as a radio button in a form selection list. Checking it unchecks the
 * instance of this class that was checked last, which is tracked in a static field shared by every
 * instance. It then reports its form to the nearest FormSelectionTree ancestor. A mouse handler
 * deletes a custom form after confirmation, resets records that name it, reloads the hosting
 * window and reports a null selection.
 */
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;

namespace VALNEVIK.Huxley.RF.Framework.Forms.FormSelection
{
    public partial class FormSelectionRadioButton : RadioButton
    {
        /// <summary>
        /// Shared by all instances of this class, so checking one unchecks the previous one even
        /// when they sit in separate containers that radio grouping would treat apart.
        /// </summary>
        static FormSelectionRadioButton _currentlyChecked;

        /// <summary>
        /// Registered read-only, so values are set through this key, which the private
        /// HasCustomForm setter uses; HasCustomFormProperty is the readable handle, and the default
        /// is false.
        /// </summary>
        public static readonly DependencyPropertyKey HasCustomFormPropertyKey = DependencyProperty.RegisterReadOnly("HasCustomForm", typeof(bool), typeof(FormSelectionRadioButton), new PropertyMetadata(false));
        public static readonly DependencyProperty HasCustomFormProperty = HasCustomFormPropertyKey.DependencyProperty;

        public FormSelectionRadioButton()
        {
            this.InitializeComponent();
            // Dynamic reference to the style keyed by this type, so resource changes at run time
            // still apply.
            this.SetResourceReference(FrameworkElement.StyleProperty, typeof(FormSelectionRadioButton));
        }
        public FormSelectionRadioButton(FormTemplateDefinition form)
            : this()
        {
            this.DataContext = form;
            // Base templates show FormTemplateName; others show Name padded to 20 characters, so
            // "Sales" gains 15 trailing spaces. Name must be non-null for non-base forms.
            this.Content = form.IsBaseTemplate ? form.FormTemplateName : string.Format("{0}", form.Name.PadRight(20));
            // True only for non-base forms that are valid custom forms.
            this.HasCustomForm = (!form.IsBaseTemplate && form.IsValidCustomForm);
        }

        private void OnDeleteCustomForm(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Nothing changes unless the user answers Yes and the DataContext is a
            // FormTemplateDefinition.
            if (MessageBox.Show("Are you sure you want to delete customised form?",
                "Customised Form", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                var myFormDefinition = this.DataContext as FormTemplateDefinition;
                if (myFormDefinition != null)
                {
                    var myFormType = (int?)myFormDefinition.TemplateType;
                    // One repository over the forms factory's company data context serves every
                    // removal and reset step below.
                    var repository = new FormDataModelRepository(RFFactory.GetFormsFactory().CompanyDataContext);
                    repository.RemoveCustomForm(myFormDefinition.Name, myFormType);

                    var defaultFormType = CompanyDefaultForms.GetCompanyDefaultFormTypeByFormCategories(
                        myFormDefinition.TemplateInfo.Category, myFormDefinition.TemplateInfo.SubCategory);
                    // Links to company default forms and user default properties are cleared only
                    // when a company default type exists for this category; customer last-printed
                    // form names are cleared for every deleted form.
                    if (defaultFormType.HasValue) //company default forms exist
                    {
                        var defaultFormName = CompanyDefaultForms.GetCompanyDefaultFormNameByType(defaultFormType.Value);
                        repository.CheckAndResetCompanyDefaultForms(defaultFormType.Value, myFormDefinition.Name,
                            defaultFormName);

                        //Also need to check if the custom form is linked to a user property for a default form
                        repository.CheckAndDeleteUserPropertyDefaultForms(
                            myFormDefinition.TemplateInfo.SubCategory.ToString(), myFormDefinition.Name);
                    }

                    //Also need to check if the custom form is linked to any CustomerSellingDetails.LastInvoiceFormName or CustomerSellingDetails.LastStatementFormName
                    repository.CheckAndResetCustomerSellingDetailsPrintedForms(myFormDefinition.Name);

                    // The item list is reloaded only when this button is hosted in a
                    // FormSelectionWindow.
                    if (Window.GetWindow(this) is FormSelectionWindow window)
                    {
                        window.ReloadItems();
                    }
                    // A null form tells tree listeners that nothing is selected after the removal.
                    FindParent()?.RaiseFormSelectedEvent(null);
                }
            }
        }

        public bool HasCustomForm
        {
            get => (bool)this.GetValue(HasCustomFormProperty);
            private set => this.SetValue(HasCustomFormPropertyKey, value);
        }

        #region OnChecked & UnCheck
        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            UnCheckOthersInTree();
            FindParent()?.RaiseFormSelectedEvent(this.DataContext as FormTemplateDefinition);
            // Recorded last, so UnCheckOthersInTree above still saw the previously checked button.
            _currentlyChecked = this;
        }
        private FormSelectionTree FindParent()
        {
            // Walks logical parents, not the visual tree, and returns null when the chain ends or
            // reaches a parent that is not a FrameworkElement.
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
        #endregion
    }
}
