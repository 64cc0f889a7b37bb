/*
 * Describes the report picked in a hosted ReportSelectionTree and runs or exports it. Setting
 * SelectionTree subscribes to the tree's ReportSelected and CustomReportSelected events. Their
 * handlers fill in the title and description, enable the buttons and, for a standard report, load
 * its pre-filter view or date-range view into the parameters border. The Display, Customise and
 * Export handlers then read SelectedReportType, CustomReportFileInfo and whichever filter view is
 * held, and call ReportFactory. CleanObjects resets the static checked buttons of both radio
 * button types and unhooks the tree's events.
 */
using Microsoft.Windows.Controls.Ribbon;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.Dispose;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports;
using VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.FilterViews.Base;
using VALNEVIK.Huxley.RF.Reports.Documents.Export;
using VALNEVIK.Huxley.RF.Resources.Languages;
using VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using API = VALNEVIK.Huxley.RF.API;
using Enums = VALNEVIK.Huxley.API.Enums;
using RFCore = VALNEVIK.Huxley.RF.Core.Presentation;

namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    public partial class UcReportDescription : UserControl, IRFDisposable, IDisposable
    {
        /// <summary>
        /// True after the tree container becomes visible, until the first mouse-down or focus
        /// arrival, so only a focus arrival not caused by a click forwards focus to the selected
        /// report.
        /// </summary>
        bool _setFocus = false;
        /// <summary>
        /// LoadReportFilterOptions leaves at most one of this field and _preFilterControl set, so
        /// RunCustomiseReport and OnExportToExcelClicked pick the same view even though they test
        /// the two in opposite order.
        /// </summary>
        IRibbonControl _mDateRangeView;
        API.Reports.ViewModels.IReportDataViewModel _mReportDataViewModel;
        API.Reports.ViewModels.IReportPreFiltersView _preFilterControl;

        public IExportManager ExportManager { get; set; }

        /// <summary>
        /// Height given to filter row 1 when the filter view does not expose
        /// IReportFilterViewLayoutDetails.
        /// </summary>
        readonly GridLength DefaultFilterGridHeight = new GridLength(135);

        public UcReportDescription(API.Reports.IReportsFactory reportFactory)
        {
            // Assigned before InitReportDescription, which reads ReportFactory.CompanyDataContext.
            ReportFactory = reportFactory;
            InitializeComponent();
            InitReportDescription();
        }

        void InitReportDescription()
        {
            HideExportWarningMessage();
            SelectedReportType = Enums.ReportTypes.NoReport;
            brdReportOptions.Visibility = Visibility.Hidden;
            // At this point SelectedReportType is NoReport and no custom report is stored, so the
            // validator receives a null workspace.
            btnExportToExcel.IsEnabled = CanExportToExcel(new RFCore.Serialization.RFWorkspaceLoader(ReportFactory.CompanyDataContext));
            selectionTreeContainer.IsVisibleChanged += OnSelectionTreeContainerIsVisibleChanged;

            selectionTreeContainer.PreviewMouseDown += OnSelectionTreeContainerPreviewMouseDown;
            selectionTreeContainer.GotFocus += OnSelectionTreeContainerGotFocus;
            lblNoExportDataMessage.Content = RFStrings.NoExportDataMessage;
        }

        void OnSelectionTreeContainerPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            _setFocus = false;
        }
        void OnSelectionTreeContainerIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // e.NewValue is the new IsVisible value, so hiding the container clears the flag
            // again.
            _setFocus = (bool)e.NewValue;
        }
        void OnSelectionTreeContainerGotFocus(object sender, RoutedEventArgs e)
        {
            if (_setFocus)
            {
                // Focus is forwarded to the checked radio button through
                // IReportSelectionRadioButton.SetFocus, and the flag is then cleared so later
                // focus arrivals are left alone.
                if (SelectionTree != null && SelectionTree.SelectedReport != null)
                {
                    SelectionTree.SelectedReport.SetFocus();
                }
                _setFocus = false;
            }
        }
        public API.Reports.IReportsFactory ReportFactory { get; }

        public Enums.ReportTypes SelectedReportType { get; set; }

        public ICustomReport CustomReportFileInfo { get; set; }

        /// <summary>
        /// One BrowserUtility per control: the instance handed to RunOnlineReport is the one
        /// disposed in CleanObjects.
        /// </summary>
        readonly Utilities.IBrowserUtility _browserUtility = new BrowserUtility();

        /// <summary>
        /// Only stores the given views and view model; it calls neither InitializeComponent nor
        /// InitReportDescription, and ReportFactory stays null.
        /// </summary>
        public UcReportDescription(API.Reports.ViewModels.IReportPreFiltersView reportPreFiltersView,
                                   IRibbonControl dateRangeView,
                                   API.Reports.ViewModels.IReportDataViewModel reportDataViewModel)
        {
            _mDateRangeView = dateRangeView;
            _preFilterControl = reportPreFiltersView;
            _mReportDataViewModel = reportDataViewModel;
        }

        /// <summary>
        /// Only stores the export manager; ReportFactory stays null, so every branch guarded by a
        /// ReportFactory check is skipped.
        /// </summary>
        public UcReportDescription(IExportManager exportManager)
        {
            ExportManager = exportManager;
        }

        /// <summary>
        /// Creates plain Border, Button and ScrollViewer objects and takes the warning label from
        /// the caller instead of loading the XAML; InitReportDescription touches only these four
        /// controls, so it can run without it.
        /// </summary>
        protected UcReportDescription(API.Reports.IReportsFactory reportFactory, Label exportWarningLabel)
        {
            ReportFactory = reportFactory;
            lblNoExportDataMessage = exportWarningLabel;
            brdReportOptions = new Border();
            btnExportToExcel = new Button();
            selectionTreeContainer = new ScrollViewer();
            InitReportDescription();
        }

        #region ReportSelectionChanged
        public event ReportSelectionChangedHandler ReportSelectionChanged;

        void RaiseReportSelectionChangedEvent(bool isValid, Enums.ReportTypes reportType)
        {
            if (ReportSelectionChanged != null)
                ReportSelectionChanged(this, new ReportSelectionChangedEventArgs(isValid, reportType));
        }

        #endregion ReportSelectionChanged

        /// <summary>
        /// A run request for the type already selected, as from double-clicking the checked button,
        /// runs the report at once with the current filter values and reloads nothing. Any other
        /// selection resets the filter area and loads the workspace for the new type. If that
        /// selection asked for a run, the report then runs with runWithNodata set.
        /// </summary>
        protected void UcReportDescription_ReportSelected(object sender, ReportSelection.ReportSelectedEventArgs e)
        {
            HideExportWarningMessage();
            if (e.RunReport == true && SelectedReportType == e.ReportType)
            {
                RunCustomiseReport(runWithNodata: false);
                return;
            }

            bool runReport = false;
            _preFilterControl = null;
            brdReportParamsContainer.Child = null;
            SelectedReportType = e.ReportType;
            grdAdvanceButton.Visibility = IsOnlineReport() ? Visibility.Collapsed : Visibility.Visible;

            if (ReportFactory != null)
            {
                RFDataParameterCollection parameters = new RFDataParameterCollection();
                // Sampling is turned on for this look-up, which only supplies the name,
                // description and filters; the DisplayReport overload that takes parameters sets
                // the key back to false before running.
                parameters["ReportSamplingOptimizerKey"] = true;
                API.Reports.ViewModels.IReportWorkspaceViewModel reportWorkspace = ReportFactory.GetWorkspaceViewModel(SelectedReportType, parameters);

                if (reportWorkspace != null)
                {
                    txtReportTitle.Text = reportWorkspace.Name;
                    txtReportDescription.Text = reportWorkspace.Description;
                    btnDisplay.IsEnabled = true;
                    btnCustomise.IsEnabled = true;
                    btnExportToExcel.IsEnabled = CanExportToExcel(new RFCore.Serialization.RFWorkspaceLoader(ReportFactory.CompanyDataContext));
                    RaiseReportSelectionChangedEvent(true, e.ReportType);
                    LoadReportFilterOptions(reportWorkspace);
                    // Stays false when no workspace exists, so a double-click on such a type never
                    // runs anything.
                    runReport = e.RunReport;
                }
                else
                {
                    DisableControlsWhenNoReportSelection();
                }
            }

            if (runReport)
                RunCustomiseReport(runWithNodata: true);
        }

        private bool IsOnlineReport()
        {
            return SelectedReportType == Enums.ReportTypes.OnlineRpt;
        }

        void LoadReportFilterOptions(API.Reports.ViewModels.IReportWorkspaceViewModel reportWorkspace)
        {
            if (reportWorkspace == null)
                return;

            // The pre-filter view and the date-range view below are both read from this view
            // model.
            _mReportDataViewModel = reportWorkspace.DataViewModel as API.Reports.ViewModels.IReportDataViewModel;

            // clear prexisting date filter if it exists
            if( _mDateRangeView != null )
            {
                ReportPrimaryFiltersView dateRangeContainer = _mDateRangeView as ReportPrimaryFiltersView;
                if( dateRangeContainer != null )
                {
                    dateRangeContainer.ResetMessage();
                }
                // This view has to be cleared because RunCustomiseReport tries the date-range view
                // before _preFilterControl, so a view left over from an earlier report would win
                // over a new pre-filter.
                _mDateRangeView = null;
            }
            // start by collapsing the DateRangePicker ribbon
            GridLength newFilterRowHeight = new GridLength();
            // A pre-filter view takes precedence; the date-range view is looked at only when this
            // is null.
            _preFilterControl = _mReportDataViewModel.ReportPreFiltersView;

            if (_preFilterControl != null)
            {
                // There is a prefilter control so we will
                // configure the layout, set the content and collapse
                // the date picker ribbon.

                // adjust the height of the filter container
                newFilterRowHeight = GetGridFilterRowSize(_preFilterControl as API.Reports.ViewModels.IReportFilterViewLayoutDetails, DefaultFilterGridHeight);

                // set the content of the control and make sure
                // that it's font size is correct
                FrameworkElement uc = _preFilterControl as FrameworkElement;
                if (uc != null)
                {
                    ((UserControl)uc).FontSize = 11;
                    // Placing the view in the border makes it the visible parameter panel; a view
                    // that is not a FrameworkElement is kept for running but not shown.
                    brdReportParamsContainer.Child = uc;
                }
            }
            else
            {
                // There is no prefilter control so we will
                // configure the layout, set the content and expand
                // the date picker ribbon.
                _mDateRangeView = _mReportDataViewModel.DateRangeFilterView;

                if (_mDateRangeView != null)
                {
                    // Default date values are set before the view is shown.
                    _mReportDataViewModel.InitializeDateRangeFilterValues();

                    // Adjust the layout and font size of the control and set the content
                    ReportPrimaryFiltersView uc = (ReportPrimaryFiltersView)_mDateRangeView;
                    uc.FontSize = 11;
                    newFilterRowHeight = GetGridFilterRowSize(_mDateRangeView as API.Reports.ViewModels.IReportFilterViewLayoutDetails, DefaultFilterGridHeight);
                    brdReportParamsContainer.Child = _mDateRangeView as UIElement;
                }
            }
            //adjust the layout based on the newFilterRowHeight value
            grdReportDescContainer.RowDefinitions[1].Height = newFilterRowHeight;
            // Row 1, which holds the filter border, was just set from newFilterRowHeight; that
            // value stays the default GridLength when neither view exists. The options border is
            // shown only when a view was loaded.
            brdReportOptions.Visibility = (_preFilterControl != null | _mDateRangeView != null) ? Visibility.Visible : Visibility.Hidden;
            // The workspace is cleaned only after its filter views have been copied into the
            // fields and the border, which go on using them.
            reportWorkspace.CleanObjects();
        }

        /// <summary>
        /// Pixel height for a filter container with N rows: 73 for the controls above and below, 25
        /// per row and 12 between rows. For example, 3 rows give 73 + 75 + 24 = 172 and 1 row gives
        /// 98. With 0 rows the padding term turns negative and the result is 61. A null
        /// filterControl yields defaultHeight.
        /// </summary>
        protected static GridLength GetGridFilterRowSize(API.Reports.ViewModels.IReportFilterViewLayoutDetails filterControl, GridLength defaultHeight)
        {
            if (filterControl != null)
            {
                // calculate the grid row space required for this report filter container
                int numRows = filterControl.NumberFilterRows; // # of rows required for this filter container
                const int filterStyleVertPadding = 12;
                const int topAndBottomControlGridHeight = 73;
                const int filterStyleVertHeight = 25; // this filter UC always expands up to this row height
                return new GridLength((topAndBottomControlGridHeight + (filterStyleVertHeight * numRows) + (filterStyleVertPadding * (numRows - 1))));
            }
            return defaultHeight;
        }

        /// <summary>
        /// The tree is held as the ScrollViewer's content, so the getter returns null until a tree
        /// is set.
        /// </summary>
        public ReportSelectionTree SelectionTree
        {
            get
            {
                return selectionTreeContainer.Content as ReportSelectionTree;
            }
            set
            {
                if (value != null)
                {
                    ReportSelectionTree tree = value;
                    selectionTreeContainer.Content = tree;
                    // Handlers are attached before SelectDefaultReport is called, so any selection
                    // event raised during that call already reaches this control. A null value is
                    // ignored and leaves the current tree in place.
                    tree.ReportSelected += UcReportDescription_ReportSelected;
                    tree.CustomReportSelected += UcReportDescription_CustomReportSelected;
                    tree.SelectDefaultReport();
                }
            }
        }

        /// <summary>
        /// Handles both custom report choices and deletions. A null report, raised after a
        /// deletion, clears CustomReportFileInfo and disables the buttons; a missing ReportFactory
        /// has the same effect.
        /// </summary>
        void UcReportDescription_CustomReportSelected(object sender, ReportSelection.CustomReportSelectedEventArgs e)
        {
            if (ReportFactory != null && e.CustomReportFileInfo != null)
            {
                this.CustomReportFileInfo = e.CustomReportFileInfo;
                // The standard report chosen before would take priority over the custom one.
                SelectedReportType = Enums.ReportTypes.NoReport;
                txtReportTitle.Text = CustomReportFileInfo.ReportName;
                txtReportDescription.Text = CustomReportFileInfo.Description;
                btnDisplay.IsEnabled = true;
                btnCustomise.IsEnabled = true;
                // With the type reset to NoReport and a custom report stored, CanExportToExcel
                // returns false, so export stays disabled for custom reports.
                btnExportToExcel.IsEnabled = CanExportToExcel(new RFCore.Serialization.RFWorkspaceLoader(ReportFactory.CompanyDataContext));
                if (e.RunReport)
                {
                    // Unlike a newly selected standard report, a double-clicked custom report runs
                    // with runWithNodata false.
                    RunCustomiseReport(runWithNodata: false);
                }
            }
            else
            {
                this.CustomReportFileInfo = null;
                DisableControlsWhenNoReportSelection();
            }
        }

        /// <summary>
        /// Passes the current standard report's workspace, looked up with null parameters, to
        /// ExportToExcelValidator. When there is no ReportFactory, or neither a standard nor a
        /// custom report is chosen, the validator receives a null workspace.
        /// </summary>
        public bool CanExportToExcel(RFCore.Serialization.IRFWorkspaceLoader workspaceLoader)
        {
            API.Reports.ViewModels.IReportWorkspaceViewModel reportWorkspace = null;

            if (ReportFactory != null)
            {
                // A standard report type takes priority over a stored custom report, because
                // CustomReportFileInfo is not cleared when a standard report is chosen; choosing a
                // custom report clears the standard type.
                if (SelectedReportType != Enums.ReportTypes.NoReport)
                {
                    reportWorkspace = ReportFactory.GetWorkspaceViewModel(SelectedReportType, null);
                }
                else if (CustomReportFileInfo != null)
                {
                    return false;
                }
            }

            return new VALNEVIK.Huxley.RF.Reports.ExportToExcelValidator(ExportManager).CanExportToExcel(reportWorkspace);
        }

        /// <summary>
        /// Runs the chosen report without filter parameters; it is used when the report has neither
        /// filter view. Telemetry records the type together with the custom flag. A custom report
        /// is tracked only when it carries a ReportType, but it runs either way.
        /// </summary>
        void DisplayReport(bool runWithNodata)
        {
            if (ReportFactory != null)
            {
                if (SelectedReportType != Enums.ReportTypes.NoReport)
                {
                    ReportTracker.Track(SelectedReportType.ToString(), ReportInvokeAction.Display.ToString(), false, 0);
                    ReportFactory.RunReport(SelectedReportType, false, runWithNodata);
                }
                else if (CustomReportFileInfo != null)
                {
                    if (CustomReportFileInfo.ReportType.HasValue)
                    {
                        ReportTracker.Track(((Enums.ReportTypes)CustomReportFileInfo.ReportType.Value).ToString(), ReportInvokeAction.Display.ToString(), true, 0);
                    }
                    ReportFactory.RunCustomReport(CustomReportFileInfo, false, runWithNodata);
                }
            }
        }

        /// <summary>
        /// Works like the overload above but passes dataParams to a standard report, after setting
        /// the sampling key to false on the caller's own collection; the description look-up had
        /// set that key to true. For a custom report, dataParams is not used.
        /// </summary>
        void DisplayReport(RFDataParameterCollection dataParams, bool runWithNodata)
        {
            if (ReportFactory != null)
            {
                if (SelectedReportType != Enums.ReportTypes.NoReport)
                {
                    ReportTracker.Track(SelectedReportType.ToString(), ReportInvokeAction.Display.ToString(), false, 0);
                    dataParams["ReportSamplingOptimizerKey"] = false;
                    ReportFactory.RunReport(SelectedReportType, dataParams, false, runWithNodata);
                }
                else if (CustomReportFileInfo != null)
                {
                    if (CustomReportFileInfo.ReportType.HasValue)
                    {
                        ReportTracker.Track(((Enums.ReportTypes)CustomReportFileInfo.ReportType.Value).ToString(), ReportInvokeAction.Display.ToString(), true, 0);
                    }
                    ReportFactory.RunCustomReport(CustomReportFileInfo, false, runWithNodata);
                }
            }
        }

        internal void OnDisplayReportClicked(object sender, RoutedEventArgs e)
        {
            RunCustomiseReport(runWithNodata: false);
        }

        /// <summary>
        /// Chooses where parameters come from in a fixed order: the date-range view, then the
        /// pre-filter view, then none. A failed date-range validation returns without running, and
        /// pre-filter errors are shown through ShowErrorMessage instead of running. With no filter
        /// view, the online report opens through RunOnlineReport and any other report runs without
        /// parameters.
        /// </summary>
        void RunCustomiseReport(bool runWithNodata, bool advanceMode = false)
        {
            HideExportWarningMessage();

            // Validate the daterange filter parameters if there is one
            API.Reports.ViewModels.IDateRangeFilter dateRangePreFilters = _mDateRangeView as API.Reports.ViewModels.IDateRangeFilter;
            if (dateRangePreFilters != null)
            {
                if (!dateRangePreFilters.Validate())
                {
                    return;
                }
            }

            if (_mDateRangeView != null)
            {
                API.Reports.ViewModels.IDateRangeFilter dateRangeFilter = _mDateRangeView as API.Reports.ViewModels.IDateRangeFilter;
                if (dateRangeFilter != null)
                {
                    if (!dateRangeFilter.Validate())
                    {
                        return;
                    }
                    // The picker popup is closed before the report runs.
                    dateRangeFilter.ClosePopup();
                }

                // For any report with a date range control the builder does not add and prefilters so we can just send our datarangefilter to the parameters
                DisplayReport(_mReportDataViewModel.GetDataParameters(), runWithNodata);
            }
            else if (_preFilterControl != null)
            {
                // we have a report that does not require a date range ribbon, so get the params from the report prefilters
                RFDataParameterCollection dataParams = _preFilterControl.GetReportParams();

                switch (SelectedReportType)
                {
                    case Enums.ReportTypes.CtrlAcctsHistReport:
                    case Enums.ReportTypes.CtrlAcctsStmtsReport:
                    case Enums.ReportTypes.SupplierTermsRptReport:
                        // These three reports are always displayed/printed even in advance mode.
                        if (advanceMode)
                        {
                            // Example: Customise with CtrlAcctsHistReport and HasError true still
                            // displays with dataParams, while Display with the same error shows
                            // the message instead.
                            DisplayReport(dataParams, runWithNodata);
                            break;
                        }
                        if (!_preFilterControl.HasError)
                        {
                            DisplayReport(dataParams, runWithNodata);
                        }
                        else
                        {
                            _preFilterControl.ShowErrorMessage();
                        }
                        break;
                    default:
                        // Every other report, in both modes, runs only when the pre-filter reports
                        // no error.
                        if (!_preFilterControl.HasError)
                        {
                            DisplayReport(dataParams, runWithNodata);
                        }
                        else
                        {
                            _preFilterControl.ShowErrorMessage();
                        }
                        break;
                }
            }
            else
            {
                //For report that doesn't have any pre filter options and the like online/offer
                if (IsOnlineReport())
                {
                    // Returns right after this call, so the online report is neither tracked nor
                    // passed to DisplayReport.
                    ReportFactory.RunOnlineReport(_browserUtility);
                    return;
                }

                DisplayReport(runWithNodata);
            }
        }

        void DisableControlsWhenNoReportSelection()
        {
            // Placeholder texts and disabled buttons mark the no-selection state; the event is
            // raised with false and NoReport so hosts can react.
            txtReportTitle.Text = "[Report Name]";
            txtReportDescription.Text = "[Report Description]";
            btnDisplay.IsEnabled = false;
            btnCustomise.IsEnabled = false;
            btnExportToExcel.IsEnabled = false;
            brdReportParamsContainer.Child = null;

            RaiseReportSelectionChangedEvent(false, Enums.ReportTypes.NoReport);
        }

        /// <summary>
        /// Resets the Control States so that All Selection E.g. Selected Report, Custom Report, Search Text is cleared
        /// </summary>
        public void ClearAllSelection()
        {
            // Both the custom report and the standard type are cleared, so DisplayReport and
            // CanExportToExcel see no selection.
            this.CustomReportFileInfo = null;
            this.SelectedReportType = Enums.ReportTypes.NoReport;
            DisableControlsWhenNoReportSelection();
            // Forgetting the statics means the next checked button will not uncheck a button from
            // before the reset.
            ReportSelectionRadioButton.CurrentlyChecked = null;
            CustomReportSelectionRadioButton.CurrentlyChecked = null;
        }

        public void CleanObjects()
        {
            // The statics are reset even when no tree is set.
            ReportSelectionRadioButton.CurrentlyChecked = null;
            CustomReportSelectionRadioButton.CurrentlyChecked = null;

            // Without a tree, the method returns before unhooking any handlers and before
            // disposing _browserUtility.
            if (SelectionTree == null)
            {
                return;
            }

            // Handlers are removed from the tree currently held in the container; the tree itself
            // stays as its content.
            SelectionTree.ReportSelected -= UcReportDescription_ReportSelected;
            SelectionTree.CustomReportSelected -= UcReportDescription_CustomReportSelected;

            (_browserUtility as IDisposable).Dispose();
        }

        public void Dispose()
        {
            CleanObjects();
        }

        protected void OnCustomiseReportClicked(object sender, RoutedEventArgs e)
        {
            // Customise runs with runWithNodata true and with advanceMode, which lets the three
            // report types handled in RunCustomiseReport skip the pre-filter error check.
            RunCustomiseReport(runWithNodata: true, advanceMode: true);
        }

        public void OnExportToExcelClicked(object sender, RoutedEventArgs e)
        {
            HideExportWarningMessage();
            RFDataParameterCollection reportFilterParameters = new RFDataParameterCollection();

            // Parameters come from the pre-filter view, otherwise from the date-range view model,
            // otherwise an empty collection is used.
            if (_preFilterControl != null)
            {
                reportFilterParameters = _preFilterControl.GetReportParams();
            }
            else if (_mDateRangeView != null)
            {
                reportFilterParameters = _mReportDataViewModel.GetDataParameters();
            }

            try
            {
                // The workbook is written to a fixed path. Only HuxleyDataNotFoundException is
                // caught, and it shows the no-data label; any other exception propagates and skips
                // the collections below.
                ReportFactory.GenerateExcelReport(SelectedReportType, reportFilterParameters, @"c:\temp\report.xls");
            }
            catch (HuxleyDataNotFoundException)
            {
                lblNoExportDataMessage.Visibility = Visibility.Visible;
            }
            // invoke the garbage collection manually to minimise memory footprint after the export to excel has finished.
            GC.Collect();
            // WaitForPendingFinalizers lets pending finalizers run, and the second Collect then
            // reclaims the objects they released.
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        void HideExportWarningMessage()
        {
            // Hidden keeps the label's layout space, so showing it later does not shift the
            // layout.
            lblNoExportDataMessage.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Runs only on Loaded. Example: a container 300 pixels wide gives a 262-pixel label, and
        /// at a width of 38 or less the label width is left unchanged.
        /// </summary>
        private void grdReportDescContainer_Loaded(object sender, RoutedEventArgs e)
        {
            // Set the width of the export warning to be no larger than group width minus margin for support icon and warning button padding width
            if (grdReportDescContainer.ActualWidth > 38)
                lblNoExportDataMessage.Width = grdReportDescContainer.ActualWidth - 38;
        }
    }

    /// <summary>
    /// Event Argument that is sent to the consumers of this control when ReportSelectionChanged event is fired.
    /// The event arguments are:
    /// 1. IsValidReportSelected
    /// 2. ReportType
    /// </summary>
    public class ReportSelectionChangedEventArgs : EventArgs
    {
        public ReportSelectionChangedEventArgs(bool isValidReportSelected, Enums.ReportTypes reportType)
        {
            IsValidReportSelected = isValidReportSelected;
            ReportType = reportType;
        }

        /// <summary>
        /// Both values are fixed at construction. A false selection is raised with NoReport, and a
        /// true one with the selected type.
        /// </summary>
        public bool IsValidReportSelected { get; private set; }

        public Enums.ReportTypes ReportType { get; private set; }
    }
}
