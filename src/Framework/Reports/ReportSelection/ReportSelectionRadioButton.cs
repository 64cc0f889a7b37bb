/*
 * A radio button for one built-in report type in the report selection tree. Select unchecks the
 * previously checked standard button through the static CurrentlyChecked, raises ReportSelected on
 * the nearest ReportSelectionTree ancestor with the type and the button content, and then checks
 * itself. A double-click does the same but asks for the report to be run.
 */
using VALNEVIK.Huxley.RF.API.Core.Dispose;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.UI.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Enums = VALNEVIK.Huxley.API.Enums;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection
{
    public class ReportSelectionRadioButton : RadioButton, IDefaultReportSelectionRadioButton, IReportSelectionRadioButton
    {
        /// <summary>
        /// One field for all instances of this class, separate from the custom-report button's
        /// field; UcReportDescription resets both to null when clearing or cleaning up.
        /// </summary>
        internal static ReportSelectionRadioButton CurrentlyChecked;

        /// <summary>
        /// Returns Visible or Collapsed rather than a bool, so it can feed a Visibility directly;
        /// Collapsed also frees the layout space.
        /// </summary>
        public Visibility IsReportEnabled
        {
            get
            {
                return ReportEnablementDecider.IsReportEnabled(ReportType) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public Visibility IsOnlineInvoiceEnabled
        {
            get
            {
                // The active company file is read through the application's view presenter on
                // every get, so the value follows whichever file is active at that moment.
                return RFApplicationService.UIViewPresenter.ActiveCompanyFile.IsOnlineFile ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public ReportSelectionRadioButton()
        {
            // The type stays NoReport until it is assigned. SetResourceReference looks the style
            // up by key the way a DynamicResource does, so the button follows later changes to
            // that resource.
            ReportType = Enums.ReportTypes.NoReport;
            this.SetResourceReference(StyleProperty, "radioButtonStyle");
        }

        public Enums.ReportTypes ReportType { get; set; }

        protected override void OnChecked(RoutedEventArgs e)
        {
            base.OnChecked(e);
            // Checking through input or binding raises the selection without running the report;
            // Select's own check of this button has raised it already.
            if (CurrentlyChecked != this)
                Select(false);
        }

        #region Interface overrides

        public void SetFocus()
        {
            this.FocusMe();
        }

        public void Select(bool runReport)
        {
            UnCheckOthersInTree();
            var parentControl = FindParent();
            if (parentControl != null)
            {
                parentControl.RaiseReportSelectedEvent(ReportType, runReport, this.Content);
                parentControl.SelectedReport = this;
            }
            // Recorded before IsChecked is set, so the OnChecked that follows does not select again.
            CurrentlyChecked = this;
            IsChecked = true;
        }
        #endregion Interface overrides

        /// <summary>
        /// Walks logical parents through FrameworkElement.Parent and returns the first
        /// ReportSelectionTree. It returns null when the chain ends or a parent that is not a
        /// FrameworkElement comes first.
        /// </summary>
        private ReportSelectionTree FindParent()
        {
            var frameworkElement = this.Parent as FrameworkElement;
            while (frameworkElement != null && !(frameworkElement is ReportSelectionTree))
            {
                frameworkElement = frameworkElement.Parent as FrameworkElement;
            }
            return frameworkElement as ReportSelectionTree;
        }

        private void UnCheckOthersInTree()
        {
            if (CurrentlyChecked != null)
            {
                if (CurrentlyChecked != null && CurrentlyChecked != this)
                    CurrentlyChecked.IsChecked = false;
            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            e.Handled = true;
            Select(true);
        }
    }
}
