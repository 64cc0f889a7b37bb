/*
 * Runs the report selection window, which hosts ReportSelectionForm and enforces report-group
 * access on its elements. Elements tagged with the ReportGroup attached property are recorded in a
 * static element-to-group dictionary. ApplyUac then disables or collapses the ones the current
 * user, product or region may not use. ShowSelectionWindow activates the requested group's tab, or
 * the first usable one, and then shows the window either modeless or modal. Closing, from the
 * window itself or from the form's close button, resets shared static state, empties the
 * dictionary and unregisters the window from RFApplicationService.
 */
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using API.Core.Exceptions;
    using Huxley.API.Enums;
    using Core.Presentation.Services;
    using Core.Presentation.Utils;
    using ReportSelection;
    using UAC;
    using Utilities;

    /// <summary>
    /// Interaction logic for ReportSelectionWindow.xaml
    /// </summary>
    public partial class ReportSelectionWindow
    {
        /// <summary>
        /// The default is NoGroup. WPF calls OnReportGroupPropertyChanged only when the value
        /// actually changes, so an element set to NoGroup from the default is never recorded in the
        /// dictionary.
        /// </summary>
        public static readonly DependencyProperty ReportGroupProperty =
            DependencyProperty.RegisterAttached(
                "ReportGroup",
                typeof(ReportGroups),
                typeof(ReportSelectionWindow),
                new UIPropertyMetadata(ReportGroups.NoGroup, OnReportGroupPropertyChanged));

        /// <summary>
        /// Static, so a single dictionary is shared by every instance and keeps its elements
        /// referenced until it is cleared. OnInitialized clears it when a window starts and Closing
        /// clears it when a window closes.
        /// </summary>
        private static readonly Dictionary<FrameworkElement, ReportGroups> ReportGroupsDictionary = new Dictionary<FrameworkElement, ReportGroups>();

        internal ReportSelectionWindow(ReportsFactory reportsFactory)
        {
            // Set before InitializeComponent, because OnInitialized runs during that call and
            // builds ReportSelectionForm from Factory.
            this.Factory = reportsFactory;

            InitializeComponent();
            // The window opens at the top-left of the screen and sizes itself to its content. It
            // can be minimized but not resized.
            Left = 0;
            Top = 0;
            Loaded += OnReportSelectionWindowLoaded;
            SizeToContent = SizeToContent.WidthAndHeight;
            Closing += OnReportSelectionWindowClosing;
            ResizeMode = ResizeMode.CanMinimize;
        }

        private void OnReportSelectionWindowLoaded(object sender, RoutedEventArgs e)
        {
            RFApplicationService.RegisterWindow(this);
        }

        private void OnReportSelectionWindowClosing(object sender, CancelEventArgs e)
        {
            // An earlier Closing handler cancelled the close, so the window stays open and its
            // shared state must not be reset or unregistered.
            if (e.Cancel)
            {
                return;
            }

            ReportSelectionRadioButton.CurrentlyChecked = null;
            CustomReportSelectionRadioButton.CurrentlyChecked = null;
            ReportGroupsDictionary.Clear();
            RFApplicationService.UnRegisterWindow(this);
        }

        /// <summary>
        /// This Method will help to appear the GC.Collection when ReportSelection window is responsive,
        /// Otherwise these methods are optional.
        /// </summary>
        /// <param name="e">
        /// the Event args(not in use).
        /// </param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // The second Collect reclaims objects whose finalizers ran during
            // WaitForPendingFinalizers.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private ReportsFactory Factory { get; set; }

        private ReportSelectionForm SelectionUserControl { get; set; }

        /// <summary>
        /// The Start up Initialization for the controls.
        /// </summary>
        /// <param name="e">
        /// The EventArgs(Not in Use).
        /// </param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Cleared before the form is created, so the dictionary holds only elements tagged
            // while this window's form is built. ApplyUac runs after that construction so it sees
            // them.
            ReportGroupsDictionary.Clear();
            SelectionUserControl = new ReportSelectionForm(this.Factory);
            SelectionUserControl.ClosedClicked += SelectionUserControlClosedClicked;
            borderContainer.Child = SelectionUserControl;
            ApplyUac();
        }

        /// <summary>
        /// Applies the UserAccessControl.
        /// </summary>
        private void ApplyUac()
        {
            // Disables an element when the check gives Deny or DenyForUser, and collapses it for
            // DenyForProduct or DenyForRegion. Any other result, such as Allow, leaves the element
            // unchanged. An RFException ends the loop and is logged, and the elements not yet
            // reached stay as they were.
            try
            {
                foreach (var reportGroup in ReportGroupsDictionary)
                {
                    if (reportGroup.Key != null)
                    {
                        switch (
                            ReportsAccessMappingUtility.IsReportGroupAccessible(
                                reportGroup.Value,
                                RF.Resources.Utilities.RFResourcesProductInfo.Current.ComplianceRegion,
                                RF.Resources.Utilities.RFResourcesProductInfo.Current.ProductCode,
                                Factory.CurrentUser
                                ))
                        {
                            case ReportAccessControlResult.DenyForUser:
                            case ReportAccessControlResult.Deny:
                                reportGroup.Key.IsEnabled = false;
                                break;
                            case ReportAccessControlResult.DenyForProduct:
                            case ReportAccessControlResult.DenyForRegion:
                                reportGroup.Key.Visibility = Visibility.Collapsed;
                                break;
                        }
                    }
                }
            }
            catch (RFException rfException)
            {
                RFLogger.LogError(rfException);
            }
        }

        private void SelectionUserControlClosedClicked(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Shows the default selection window associtated with the report group of this Class
        /// </summary>
        public void ShowSelectionWindow(bool showDialog)
        {
            ShowSelectionWindow(ReportGroups.NoGroup, showDialog);
        }

        /// <summary>
        /// Shows the selection window.
        /// </summary>
        /// <param name="selectedReportGroup">The selected report group.</param>
                /// <param name="showDialog">Indicated window should be displayed modaly</param>
        /// <param name="ownerWindowHandle">selection window handle to use as an parent window</param>        
        public void ShowSelectionWindow(ReportGroups selectedReportGroup, bool showDialog, int ownerWindowHandle = 0)
        {
            // Returns without showing the window if OnInitialized has not yet created the form.
            if (SelectionUserControl == null)
            {
                return;
            }

            // FirstOrDefault returns a default pair with a null Key when nothing matches, which
            // the Key checks test for. Example: if Payroll is requested but ApplyUac disabled it,
            // the first enabled and visible element in enumeration order supplies the group
            // instead. If no element qualifies, NoGroup is passed and no tab is selected.
            var selectedReportGroupInfo =
                ReportGroupsDictionary.FirstOrDefault(d => d.Value == selectedReportGroup);
            if (selectedReportGroupInfo.Key != null && selectedReportGroupInfo.Key.IsEnabled &&
                selectedReportGroupInfo.Key.Visibility == Visibility.Visible)
            {
                SelectionUserControl.ActivateReportGroupTab(selectedReportGroup);
            }
            else
            {
                var firstActiveItemInfo =
                    ReportGroupsDictionary.FirstOrDefault(
                        d => d.Key.IsEnabled && d.Key.Visibility == Visibility.Visible);
                SelectionUserControl.ActivateReportGroupTab(firstActiveItemInfo.Key != null ? firstActiveItemInfo.Value : ReportGroups.NoGroup);
            }

            // The host's window, when given, owns this one.
            if (ownerWindowHandle != 0)
            {
                new System.Windows.Interop.WindowInteropHelper(this).Owner = new IntPtr(ownerWindowHandle);
            }

            // The tab is chosen before the window shows, because ShowDialog returns only when the
            // window closes. Show returns at once.
            if (showDialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "VALNEVIK.Huxley.UI.Utilities.HelpUtility.LaunchHelp(System.String,System.Windows.Forms.Control)", Justification = "This is F1 help text - no need to localize.")]
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Key == Key.F1)
            {
                // Marked handled so that F1 is not processed further, then the fixed help topic
                // opens.
                e.Handled = true;
                OpenCustomiseFormsHelp();
            }
        }

        private static void OpenCustomiseFormsHelp()
        {
            VALNEVIK.Huxley.UI.Utilities.HelpUtility.LaunchHelp(@"640000c.htm", null);
        }

        /// <summary>
        /// Standard getter for the ReportGroup attached property; it returns NoGroup where the
        /// property was never set.
        /// </summary>
        public static ReportGroups GetReportGroup(DependencyObject obj)
        {
            return (ReportGroups)obj.GetValue(ReportGroupProperty);
        }

        /// <summary>
        /// Setting a value different from the current one runs OnReportGroupPropertyChanged, which
        /// records the element.
        /// </summary>
        public static void SetReportGroup(DependencyObject obj, ReportGroups value)
        {
            obj.SetValue(ReportGroupProperty, value);
        }

        /// <summary>
        /// Records the element's latest group, replacing any earlier entry, so each element appears
        /// in the dictionary at most once. Only FrameworkElement instances are recorded, because
        /// ApplyUac and ShowSelectionWindow rely on IsEnabled and Visibility.
        /// </summary>
        private static void OnReportGroupPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs args)
        {
            var frameworkElement = dObj as FrameworkElement;

            if (frameworkElement == null)
            {
                return;
            }

            var reportGroup = args.NewValue != null ? (ReportGroups)args.NewValue : ReportGroups.NoGroup;

            if (ReportGroupsDictionary.ContainsKey(frameworkElement))
            {
                ReportGroupsDictionary[frameworkElement] = reportGroup;
            }
            else
            {
                ReportGroupsDictionary.Add(frameworkElement, reportGroup);
            }

        }
    }
}
