using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using VALNEVIK.Huxley.RF.Data;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base;
using VALNEVIK.Huxley.RF.Core.Presentation.Design.Commands;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.RF.Forms.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for FormSaveAsDialog.xaml
    /// </summary>
    public partial class FormSaveAsDialog : RFRibbonDialogWindow
    {
        private bool canSaveFlag;

        public FormSaveAsDialog()
        {
            InitializeComponent();

            FormSaveInfo = new FormSaveAsInfo();
            DataContext = FormSaveInfo;
        }

        /// <summary>
        /// Prefills name and description from the workspace; with a null workspace the fields stay
        /// empty and Save only closes the dialog.
        /// </summary>
        public FormSaveAsDialog(IFormWorkspaceViewModel formWVM)
            : this()
        {
            FormWorksapceViewModel = formWVM;
            if (FormWorksapceViewModel != null)
            {
                // This setter throws when the custom name is null or empty or holds an invalid
                // character; the name is kept all the same and Save stays disabled until the user
                // corrects it.
                try
                {
                    FormSaveInfo.FormName = FormWorksapceViewModel.CustomName;
                }
                catch (ApplicationException)
                {
                }
                var desc = FormWorksapceViewModel.CustomDescription;
                // A blank custom description falls back to the workspace's plain Description.
                if (desc.IsBlank())
                {
                   desc = FormWorksapceViewModel.Description; 
                }

                if (!desc.IsBlank() && !FormSaveInfo.FormName.IsBlank())
                {
                    // A description equal to the name plus " Description" is cut back to the
                    // trimmed name, e.g. "Invoice Description" becomes "Invoice".
                    if (desc == FormSaveInfo.FormName.Trim() + " Description")
                    {
                        desc = FormSaveInfo.FormName.Trim();
                    }
                }

                FormSaveInfo.FormDescription = desc;
            }
        }

        private IFormWorkspaceViewModel FormWorksapceViewModel { get; set; }
        private FormSaveAsInfo FormSaveInfo { get; set; }

        private void btnCancel_Click(Object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
        
        /// <summary>
        /// Leaves CanExecute false while FormSaveInfo is null; otherwise Save is enabled only for a
        /// valid name.
        /// </summary>
        private void btnSave_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (FormSaveInfo != null)
            {
                e.CanExecute = FormSaveInfo.IsValid;
            }
        }

        private void btnSave_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            if (FormWorksapceViewModel != null)
            {
                // With no template info nothing is checked or saved, and canSaveFlag keeps its
                // value from any earlier Save.
                var formtemplateInfo = FormWorksapceViewModel.GetTemplateInfo();
                if(formtemplateInfo != null)
                {
                    //Check if the form being saved matches any of the default form templates by type, category and name
                    if (FormTypesUtil.GetAllFormTemplateInfo().Any(
                            f => f.Category == formtemplateInfo.Category &&
                                 f.SubCategory == formtemplateInfo.SubCategory &&
                                 string.Compare(f.FormTemplateDisplayName, txtReportName.Text, StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        MessageBox.Show("You cannot overwrite a default form. Please enter a new form name.", "Save form", MessageBoxButton.OK, MessageBoxImage.Hand);
                        canSaveFlag = false;
                    }
                    //Check if the form being saved matches any of the existing custom forms by type and name
                    else if(new FormDataModelRepository(FormWorksapceViewModel.Context).GetCustomFormByNameAndType(txtReportName.Text, (int)formtemplateInfo.FormType) != null)
                    {
                        var msgResult =  MessageBox.Show("Do you want to overwrite the existing customised form?", "Save form", MessageBoxButton.YesNo, MessageBoxImage.Question);
                        canSaveFlag = msgResult == MessageBoxResult.Yes;
                    }
                    //there is no other type of overlap, hence it is safe to create/save form using the the name as per user input 
                    else
                    {
                        canSaveFlag = true;
                    }
                    // A refused overwrite leaves canSaveFlag false, so the dialog closes with a
                    // false result and nothing is saved.
                    if(canSaveFlag)
                    {
                        //save the form with the name and description as per user input
                        using (var stream = new MemoryStream())
                        {
                            // Name and description are written to the workspace only once the save
                            // is allowed, so a declined overwrite leaves them unchanged.
                            FormWorksapceViewModel.CustomName = FormSaveInfo.FormName;
                            FormWorksapceViewModel.CustomDescription = FormSaveInfo.FormDescription;
                            FormWorksapceViewModel.Save(stream);
                        }
                    }
                }
            }

            // Setting DialogResult throws InvalidOperationException when the window was not shown
            // as a dialog; the exception is swallowed so Close is still attempted.
            try
            {
                DialogResult = canSaveFlag;
                Close();
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
