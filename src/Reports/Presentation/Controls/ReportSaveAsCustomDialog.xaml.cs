/*
 * Dialog that saves the current report workspace as a named custom report file. Its DataContext is
 * a ReportSaveAsInfo whose IsValid enables or disables the Save command. On Save, the typed name
 * becomes an .xml path under the machine's custom reports folder, and the user is asked before an
 * existing file is overwritten. The workspace view model then receives the name and description
 * and writes the file. The constructor that takes a view model chains to the parameterless one, so
 * the folder exists and SaveAsInfo is created before it is filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base;
using System.IO;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;

namespace VALNEVIK.Huxley.RF.Reports.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for ReportSaveAsCustomDialog.xaml
    /// </summary>
    public partial class ReportSaveAsCustomDialog : RFRibbonDialogWindow 
    {
        #region Private fields

        private ReportSaveAsInfo SaveAsInfo { get; set; }

        #endregion

        public ReportSaveAsCustomDialog()
        {
            InitializeComponent();

            // The folder is created up front when a path is configured. A null or empty path skips
            // this, and GetCustomReportFileName then returns null.
            var customReportsPath = RFApplicationService.LocalMachineCustomReportsPath;
            if (!string.IsNullOrEmpty(customReportsPath))
            {
                var dirInfo = new DirectoryInfo(customReportsPath);
                if (!dirInfo.Exists)
                {
                    dirInfo.Create();
                }
            }
            SaveAsInfo = new ReportSaveAsInfo();
            DataContext = SaveAsInfo;
            
        }

        /// <summary>
        /// Chaining to this() ensures SaveAsInfo and the DataContext exist before the view model's
        /// values are copied in below.
        /// </summary>
        public ReportSaveAsCustomDialog(IReportWorkspaceViewModel reportWVM)
            :this()
        {
            ReportWorkspaceViewModel = reportWVM;

            if (reportWVM != null)
            {
                // A rejected name throws from the setter but is kept, and Save stays disabled
                // until the user corrects it.
                try
                {
                    SaveAsInfo.ReportName = reportWVM.CustomName;
                }
                catch (ApplicationException)
                {
                }
                SaveAsInfo.ReportDescription = reportWVM.CustomDescription;
            }
        }


        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private IReportWorkspaceViewModel ReportWorkspaceViewModel { get; set; }

        private void btnSave_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // While SaveAsInfo is null, CanExecute stays at its default of false.
            if (SaveAsInfo != null)
            {
                e.CanExecute = SaveAsInfo.IsValid;
            }
        }

        private void btnSave_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Without a view model, Save does nothing and the dialog stays open.
            if (ReportWorkspaceViewModel != null)
            {
                string fileName = GetCustomReportFileName();

                bool saveCustomReport = true;
                // Only an existing file triggers the prompt. Answering No leaves the dialog open
                // with nothing saved or copied.
                if (File.Exists(fileName))
                {
                    if (MessageBox.Show("Do you want to overwrite the existing customised report?", "Save report", MessageBoxButton.YesNo,
                                        MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        saveCustomReport = true;
                    }
                    else
                    {
                        saveCustomReport = false;
                    }
                    
                }

                if (saveCustomReport)
                {
                    // Name and description reach the view model only once the save goes ahead, so
                    // a declined overwrite leaves it untouched.
                    ReportWorkspaceViewModel.CustomName = SaveAsInfo.ReportName;
                    ReportWorkspaceViewModel.CustomDescription = SaveAsInfo.ReportDescription;

                    ReportWorkspaceViewModel.Save(fileName);
                    // Setting DialogResult closes a window shown with ShowDialog and returns true
                    // to its caller.
                    DialogResult = true;
                }
                return;

            }
        }

        private string GetCustomReportFileName()
        {
            var customReportsPath = RFApplicationService.LocalMachineCustomReportsPath;

            // The file name comes from the text box itself, not from SaveAsInfo.ReportName.
            var filename = this.txtReportName.Text;
			if (!string.IsNullOrEmpty(customReportsPath) && !string.IsNullOrEmpty(filename))
            {
                // Only the file name is trimmed. For example, "  Sales Q1 " becomes "Sales Q1.xml"
                // inside the custom reports folder.
                filename = filename.Trim() + ".xml";
                return Path.Combine(customReportsPath, filename);
            }
            return null;
        }
    }
}
