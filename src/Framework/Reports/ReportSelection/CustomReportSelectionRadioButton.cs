/*
 * A radio button for one stored custom report in the report selection tree. Checking or
 * double-clicking it calls Select, which unchecks the previously checked custom button through the
 * static CurrentlyChecked, finds the enclosing ReportSelectionTree and raises its custom-report
 * event. Pressing Delete while it has focus removes the report after a Yes/No prompt and then
 * raises the event with null.
 */
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.UI.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
    public class CustomReportSelectionRadioButton : RadioButton, IReportSelectionRadioButton
    {
        /// <summary>
        /// One field shared by every instance of this class takes the place of radio-group
        /// exclusivity: Select unchecks whatever it holds and then stores itself.
        /// ReportSelectionRadioButton keeps its own separate field.
        /// </summary>
        internal static CustomReportSelectionRadioButton CurrentlyChecked;
        public ICustomReport CustomReportFileInfo { get; internal set; }

        #region Interface overrides

        public void SetFocus()
        {
            this.FocusMe();
        }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            Select(false);
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // Marking the event handled stops it from bubbling further; a double-click both
            // selects the report and asks the host to run it.
            e.Handled = true;
            Select(true);
        }

        public void Select(bool runReport)
        {
            UnCheckOthersInTree();
            ReportSelectionTree parentControl = FindParent();
            // Without an enclosing tree or a CustomReportFileInfo nothing is raised, but the
            // button is still checked and recorded below.
            if (parentControl != null && CustomReportFileInfo != null)
            {
                parentControl.RaiseCustomReportSelectedEvent(CustomReportFileInfo, runReport);
                parentControl.SelectedReport = this;
            }
            IsChecked = true;
            CurrentlyChecked = this;
        }
        #endregion Interface overrides

        private void UnCheckOthersInTree()
        {
            if (CurrentlyChecked != null)
            {
                if (CurrentlyChecked != null && CurrentlyChecked != this)
                    CurrentlyChecked.IsChecked = false;
            }
        }

        private ReportSelectionTree FindParent()
        {
            var frameworkElement = this.Parent as FrameworkElement;
            while (frameworkElement != null && !(frameworkElement is ReportSelectionTree))
            {
                frameworkElement = frameworkElement.Parent as FrameworkElement;
            }
            return frameworkElement as ReportSelectionTree;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Delete && this.IsFocused)
            {
                DeleteCustomReport();
            }
        }

        internal bool DeleteCustomReport()
        {
            if (MessageBox.Show("Are you sure you want to delete custom report?", "Custom Report", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // The report to remove is read from DataContext, not CustomReportFileInfo; if
                // DataContext is not an ICustomReport, nothing is removed and false is returned
                // even after Yes.
                ICustomReport selectedItem = this.DataContext as ICustomReport;
                if (selectedItem != null)
                {
                    RFDataViewModelFactory.RemoveCustomReport(selectedItem.ReportName);
                    var parentControl = FindParent();
                    if (parentControl != null && CustomReportFileInfo != null)
                    {
                        // A null report makes UcReportDescription clear its stored custom report
                        // and disable its report buttons.
                        parentControl.RaiseCustomReportSelectedEvent(null, false);
                    }
                    return true;
                }
            }
            return false;
        }
    }
}
