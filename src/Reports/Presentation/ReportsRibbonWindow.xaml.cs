/*
 * Hosts a report workspace in a Fluent ribbon window. It keeps the ribbon tabs, the loading
 * screens and the two report surfaces in step with the workspace and its data. LoadWorkspace adds
 * the workspace View and then its PrintView to ViewContainer.SurfaceGrids, so index 0 is the
 * design surface and index 1 the preview surface; the tab, progress and idle handlers all index
 * into that pair, and OnClosing clears it. Data-load progress, refresh and preview-generation
 * events toggle the ribbon groups and overlays. The page-size gallery is rebuilt whenever a
 * ReportsRibbonWindowViewModel becomes the DataContext.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Fluent;
using Microsoft.Win32;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Controls;
using VALNEVIK.Huxley.RF.Core.Presentation.Design;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Reports.Presentation.Controls;
using VALNEVIK.Huxley.RF.Reports.Views.Base;
using IRibbonControl = Microsoft.Windows.Controls.Ribbon.IRibbonControl;

namespace VALNEVIK.Huxley.RF.Reports.Presentation
{
    /// <summary>
    /// Interaction logic for ReportsRibbonWindow.xaml
    /// </summary>
    public partial class ReportsRibbonWindow
    {
        /// <summary>
        /// Fixed at construction. It blocks Save As, is passed to the window view model, and is the
        /// only case in which the quick access toolbar entry for Save As is removed.
        /// </summary>
        private readonly bool _isReadOnly;

        /// <summary>
        /// Last tab that SyncTabs accepted, used to restore the selection when a tab change is
        /// refused; it stays null until the first accepted change.
        /// </summary>
        private RibbonTabItem _lastTab;
        /// <summary>
        /// Set once the progress handler has shown the preview, so the idle callback queued in
        /// LoadWorkspace does not show it a second time.
        /// </summary>
        private bool _hasShownPreview;

        #region Constructor

        /// <summary>
        /// The parameterless constructor always opens the window read-only.
        /// </summary>
        public ReportsRibbonWindow() : this(true) { }

        public ReportsRibbonWindow(bool isReadOnly)
        {
            _isReadOnly = isReadOnly;
            // Handlers are attached after InitializeComponent because the named ribbon controls
            // exist only once the XAML is loaded.
            InitializeComponent();
            Loaded += OnReportsRibbonWindow_Loaded;
            reportRibbon.SelectedTabChanged += OnReportRibbonSelectedTabChanged;
            reportRibbon.PreviewMouseWheel += OnReportRibbon_PreviewMouseWheel;
            reportRibbon.MouseWheel += OnReportRibbon_MouseWheel;
            DataContextChanged += OnReportsRibbonWindowDataContextChanged;
            btnShowHideColumns.Click += OnShowHideColumnsClicked;
            btnOrderColumns.Click += OnOrderColumnsClicked;
            btnSaveReportAs.Click += OnSaveReportAsClicked;
        }

        /// <summary>
        /// Saves the report shown, with its current parameters, as a custom report; a read-only
        /// window saves nothing.
        /// </summary>
        private void OnSaveReportAsClicked(object sender, RoutedEventArgs e)
        {
            var reportWorkspace = WorkspaceViewModel as IReportWorkspaceViewModel;
            if (reportWorkspace != null && !_isReadOnly)
            {
                new ReportSaveAsCustomDialog(reportWorkspace) { Owner = this }.ShowDialog();
            }
        }

        /// <summary>
        /// The dialog receives null when there is no workspace or its View is not an IReportView;
        /// the reorder handler below works the same way.
        /// </summary>
        private void OnShowHideColumnsClicked(object sender, RoutedEventArgs e)
        {
            var dialog = new ReportColumnsSelectionDialog { Owner = this };
            dialog.SetReportView(WorkspaceViewModel?.View as IReportView);
            dialog.ShowDialog();
        }

        private void OnOrderColumnsClicked(object sender, RoutedEventArgs e)
        {
            var dialog = new ReportColumnsReorderDialog { Owner = this };
            dialog.SetReportView(WorkspaceViewModel?.View as IReportView);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Only a ReportsRibbonWindowViewModel triggers a rebuild; any other new DataContext leaves
        /// the page-size gallery as it was.
        /// </summary>
        private void OnReportsRibbonWindowDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue is ReportsRibbonWindowViewModel)
            {
                SetupPageSizeMenus();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Drops the design and preview surfaces that LoadWorkspace added before the base class
            // continues closing.
            ViewContainer.SurfaceGrids.Clear();
            base.OnClosing(e);
        }

        /// <summary>
        /// Marking the wheel handled on both the tunnelling and the bubbling event stops
        /// mouse-wheel input over the ribbon from being processed further by its handlers.
        /// </summary>
        static void OnReportRibbon_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
        }

        static void OnReportRibbon_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            e.Handled = true;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// SetInitialControlValues ticks the quick access items, and Activate brings the window to
        /// the foreground, before the toolbar is adjusted.
        /// </summary>
        private void OnReportsRibbonWindow_Loaded(object sender, RoutedEventArgs e)
        {
            SetInitialControlValues();
            Activate();

            ResetQuickAccessToolBar();
        }

        /// <summary>
        /// Runs only for read-only windows. It removes the quick access entry whose target is the
        /// Save As button, then calls Ribbon.ResetState; if no such entry exists, nothing changes.
        /// </summary>
        private void ResetQuickAccessToolBar()
        {
            if (!_isReadOnly)
            {
                return;
            }

            QuickAccessMenuItem exportMenuItem = reportRibbon.QuickAccessItems.FirstOrDefault(q => Equals(q.Target, btnSaveReportAs));
            if (exportMenuItem == null)
            {
                return;
            }
            reportRibbon.QuickAccessItems.Remove(exportMenuItem);
            Ribbon.ResetState();
        }

        public bool HasReportData { get; private set; }

        private void OnReportRibbonSelectedTabChanged(object sender, EventArgs e)
        {
            // Restoring _lastTab below raises this event again, and this equality check ends that
            // second call so the revert does not loop.
            if (Equals(reportRibbon.SelectedTabItem, _lastTab))
            {
                return;
            }

            if (!SyncTabs(reportRibbon.SelectedTabItem))
            {
                reportRibbon.SelectedTabItem = _lastTab;
            }
        }

        /// <summary>
        /// Will return true Tab has not to be reverted back
        /// </summary>
        /// <param name="ribbonTab"></param>
        /// <returns></returns>
        private bool SyncTabs(RibbonTabItem ribbonTab)
        {
            if (Equals(reportRibbon.SelectedTabItem, tabFilters))
            {
                if (Equals(_lastTab, tabInsertModify))
                {
                    WorkspaceViewModel.ShowPreview();
                }
                // Index 1 is the PrintView surface added second in LoadWorkspace.
                ViewContainer.SurfaceGrids[1].IsActiveSurface = true;
            }
            else if (Equals(reportRibbon.SelectedTabItem, tabPreview))
            {
                if (Equals(_lastTab, tabInsertModify))
                {
                    WorkspaceViewModel.ShowPreview();
                }
                ViewContainer.SurfaceGrids[1].IsActiveSurface = true;
            }
            else if (Equals(reportRibbon.SelectedTabItem, tabInsertModify))
            {
                HasReportData = true;
                var reportView = WorkspaceViewModel.View as IReportView;
                if (reportView != null)
                {
                    HasReportData = reportView.HasData;
                }

                if (!HasReportData)
                {
                    //CAN'T modify if there is no data
                    return false;
                }

                // Entering Insert/Modify switches the view to design mode and activates surface 0,
                // the workspace View.
                WorkspaceViewModel.SetViewMode(ViewMode.Design);
                ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
            }
            // A null tab is accepted but not recorded, so a later revert goes to the tab accepted
            // before it.
            if (ribbonTab != null)
            {
                _lastTab = ribbonTab;
            }
            return true;
        }

        #endregion

        #region RFRibbonWindow implementation

        /// <summary>
        /// Returns null for any workspace that is not an IReportWorkspaceViewModel.
        /// </summary>
        protected override RFRibbonWindowViewModel CreateViewModel(IRFWorkspaceViewModel workspace)
        {
            var reportWorkspaceViewModel = workspace as IReportWorkspaceViewModel;
            return reportWorkspaceViewModel != null ? new ReportsRibbonWindowViewModel(this, reportWorkspaceViewModel, _isReadOnly) : null;
        }

        protected override void LoadWorkspace(IRFWorkspaceViewModel workspace)
        {
            base.LoadWorkspace(workspace);

            // The loading screen is shown before the type check, so a non-report workspace returns
            // with the loading screen still visible.
            loadingScreen.Visibility = Visibility.Visible;

            var reportWorkspaceViewModel = workspace as IReportWorkspaceViewModel;
            if (reportWorkspaceViewModel == null)
            {
                return;
            }

            SetNoDataMessageVisibility();

            var reportView = reportWorkspaceViewModel.View as ReportView;
            if (reportView != null)
            {
                //Monitor report view data loading progress
                reportView.DataLoadProgressChanged += (sender, e) => OnDataLoadProgressChanged(e.ProgressPercentage >= 100);
            }

            // ApplicationIdle runs this after the queued layout and loading work, so the loading
            // screen hides only once the dispatcher is idle.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => loadingScreen.Visibility = Visibility.Hidden));

            reportWorkspaceViewModel.ReportPreviewGenerationStarted += OnReportPreviewGenerationStarted;
            reportWorkspaceViewModel.ReportPreviewGenerationCompleted += OnReportPreviewGenerationCompleted;

            // Build Refinements
            IRibbonControl primaryFiltersRibbonGroup = reportWorkspaceViewModel.ReportDataViewModel.PrimaryFiltersRibbonView;
            // The XAML contents of the refinements group are replaced only when the data view
            // model supplies a filters view.
            if (primaryFiltersRibbonGroup != null)
            {
                grpRibbonRefinements.Items.Clear();
                grpRibbonRefinements.Items.Add(primaryFiltersRibbonGroup);
            }


            IRibbonControl dataRangeRibbonGroup = reportWorkspaceViewModel.ReportDataViewModel.DateRangeFilterView;

            // Build Date Range
            if (dataRangeRibbonGroup != null)
            {
                dateRageRibbonGroup.Visibility = Visibility.Visible;
                dateRageRibbonGroup.Items.Clear();
                dateRageRibbonGroup.Items.Add(dataRangeRibbonGroup);
            }
            else
            {
                dateRageRibbonGroup.Visibility = Visibility.Collapsed;
            }

            // Display Run With No Data Message
            IReportDataViewModel reportDataViewModel = reportWorkspaceViewModel.ReportDataViewModel;
            // The binding keeps the message following later changes of FirstRunWithNoData;
            // BooleanToVisibilityConverter turns false into Collapsed, while the else branch uses
            // Hidden.
            if (reportDataViewModel.FirstRunWithNoData)
            {
                var binding =
                    new Binding("FirstRunWithNoData")
                    {
                        Source = reportDataViewModel,
                        Mode = BindingMode.OneWay,
                        Converter = new BooleanToVisibilityConverter()
                    };

                runWithNoDataMessageScreen.SetBinding(VisibilityProperty, binding);
            }
            else
            {
                runWithNoDataMessageScreen.Visibility = Visibility.Hidden;
            }

            // Monitor if report data is being refreshed
            reportDataViewModel.ReportRefreshStarted += OnDataViewModelReportRefreshStarted;
            reportDataViewModel.ReportRefreshCompleted += OnDataViewModelReportRefreshCompleted;

            bool sortingEnabled = reportWorkspaceViewModel.ReportDataViewModel.IsUserSortingEnabled;
            grpSortOptions.Visibility = sortingEnabled ? Visibility.Visible : Visibility.Collapsed;

            ((RFViewBase)reportWorkspaceViewModel.View).OwnerAppWindow = this;
            // The order of these two Add calls sets the indexes that SyncTabs and the progress
            // handler rely on: View at 0, PrintView at 1. Because they use "as", a type mismatch
            // adds null.
            ViewContainer.SurfaceGrids.Add(reportWorkspaceViewModel.View as RFSurfaceGrid);
            ViewContainer.SurfaceGrids.Add(reportWorkspaceViewModel.PrintView as RFSurfaceGrid);
            // WPF report with no data should load without waiting for progress event
            if (reportView is INonTableReportView)
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() => OnDataLoadProgressChanged(true)));

                reportView.DataContextChanged += (sv, e) =>
                { if (e.NewValue != null) OnDataLoadProgressChanged(true); };
            }

            // Fallback for views that never report completion: if the progress handler has not
            // shown the preview by idle time, the preview is shown here. The Count > 0 guard still
            // reads index 1.
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                // Show the Preview tab only when the report generation has completed
                if (ViewContainer.SurfaceGrids.Count > 0 && !_hasShownPreview)
                {
                    WorkspaceViewModel.ShowPreview();
                    ViewContainer.SurfaceGrids[1].IsActiveSurface = true;
                    loadingScreen.Visibility = Visibility.Hidden;
                }
            }));
        }

        /// <summary>
        /// Returns silently without a workspace or a ReportView. Otherwise the no-data message and
        /// the Insert/Modify and Preview tabs follow HasData, for example HasData false shows the
        /// message and disables both tabs.
        /// </summary>
        private void SetNoDataMessageVisibility()
        {
            // No data message should only be displayed when the Report contains no data
            if (WorkspaceViewModel == null)
            {
                return;
            }

            var view = WorkspaceViewModel.View as ReportView;
            if (view == null)
            {
                return;
            }

            messageScreen.Visibility = view.HasData ? Visibility.Collapsed : Visibility.Visible;
            tabInsertModify.IsEnabled = view.HasData;
            tabPreview.IsEnabled = view.HasData;
        }

        private void OnDataViewModelReportRefreshCompleted(object sender, EventArgs e)
        {
            loadingScreen.Visibility = Visibility.Hidden;
        }

        private void OnDataViewModelReportRefreshStarted(object sender, EventArgs e)
        {
            loadingScreen.Visibility = Visibility.Visible;
            // Dispatcher.Invoke on the UI thread waits until this Background-priority action runs,
            // so higher-priority layout and render work already queued runs first and the loading
            // screen can appear before the refresh continues.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                              new Action(() =>
                              {
                                  loadingScreen.Visibility = Visibility.Visible;
                                  InvalidateArrange();
                              }));
        }

        /// <summary>
        /// Any progress below completion disables the filter, sort and refresh groups. Completion
        /// enables them, activates the design surface, regenerates the preview, activates the
        /// preview surface, and records that the preview has been shown.
        /// </summary>
        private void OnDataLoadProgressChanged(bool hasCompleted)
        {
            dateRageRibbonGroup.IsEnabled = hasCompleted;
            grpSortOptions.IsEnabled = hasCompleted;
            grpRibbonRefinements.IsEnabled = hasCompleted;
            grpAddtionalFilters.IsEnabled = hasCompleted;
            grpRefreshReports.IsEnabled = hasCompleted;


            // Show the Preview tab only when the report generation has completed
            if (hasCompleted && ViewContainer.SurfaceGrids.Count > 0)
            {
                ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
                WorkspaceViewModel.ShowPreview();
                ViewContainer.SurfaceGrids[1].IsActiveSurface = true;
                _hasShownPreview = true;
            }
            // The no-data message and tab states are refreshed on every progress report, not only
            // on completion.
            SetNoDataMessageVisibility();
        }

        private void OnReportPreviewGenerationStarted(object sender, EventArgs args)
        {
            loadingScreen.Visibility = Visibility.Visible;
            // Same Background-priority Invoke as the refresh handler, so the loading screen can
            // render before preview generation goes on.
            Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background,
                              new Action(() =>
                              {
                                  loadingScreen.Visibility = Visibility.Visible;
                                  InvalidateArrange();
                              }));
        }

        private void OnReportPreviewGenerationCompleted(object sender, EventArgs args)
        {
            loadingScreen.Visibility = Visibility.Hidden;
        }

        private void SetInitialControlValues()
        {
            // The print and save quick access items start ticked each time the window loads.
            qmnuPrintreport.IsChecked = true;
            qmnuSaveReport.IsChecked = true;
        }
        #endregion

        #region Page Size Menu Setup

        /// <summary>
        /// Builds one gallery item per page size offered by the window view model. Each item shows
        /// the size's friendly name, plus its dimensions in centimetres when the size is known, and
        /// sends the size as the command parameter.
        /// </summary>
        private void SetupPageSizeMenus()
        {
            var reportsRibbonWindowViewModel = DataContext as ReportsRibbonWindowViewModel;
            if (reportsRibbonWindowViewModel == null)
            {
                return;
            }

            var pageSizes = reportsRibbonWindowViewModel.PageSizes;
            if (pageSizes == null)
            {
                // A null PageSizes list is treated as no printer; the gallery is returned before
                // being cleared, so it keeps its previous items.
                MessageBox.Show("No printer installed!", "Printer Error", MessageBoxButton.OK);
                return;
            }

            // Gives successive key tips "1", "2", and so on, formatted with the invariant culture.
            int pagenumber = 1;
            galleryPageSize.Items.Clear();
            foreach (var ps in pageSizes)
            {
                var pageSizeHeader = new HeaderedContentControl
                {
                    FontWeight = FontWeights.Bold,
                    Margin = new Thickness(10, 0, 0, 0),
                    Header = ps.PageMediaSizeName.ToPageSizeFriendlyName()
                };
                // Unknown sizes get no dimension text, use the custom page icon and are collapsed
                // below, but they still use up a key-tip number. Example: [A4, Unknown, Letter]
                // gets tips 1, 2 and 3, with item 2 hidden.
                if (ps.PageMediaSizeName != PageMediaSizeName.Unknown)
                {
                    pageSizeHeader.Content = new TextBlock
                    {
                        FontWeight = FontWeights.Normal,
                        Text = string.Format("{0} cm x {1} cm  ", ps.Width.ToCm(), ps.Height.ToCm())
                    };
                }

                var ri = new RFRibbonGalleryItem
                {
                    Content = pageSizeHeader
                };
                // Load an Icon 
                var image = new BitmapImage();
                image.BeginInit();
                if (ps.PageMediaSizeName == PageMediaSizeName.Unknown)
                {
                    image.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingleCustom.png", UriKind.RelativeOrAbsolute);
                }
                else
                {
                    image.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingle.png", UriKind.RelativeOrAbsolute);
                }

                image.EndInit();
                ri.Icon = image;
                // The binding has no explicit source, so SetPageSizeCommand is looked up on the
                // item's DataContext, and the PageSize becomes its parameter.
                ri.SetBinding(GalleryItem.CommandProperty, new Binding("SetPageSizeCommand"));
                ri.CommandParameter = ps;
                ri.SetValue(KeyTip.KeysProperty, (pagenumber++).ToString(System.Globalization.CultureInfo.InvariantCulture));

                if (ps.PageMediaSizeName == PageMediaSizeName.Unknown)
                {
                    ri.Visibility = Visibility.Collapsed;
                }

                this.galleryPageSize.Items.Add(ri);
            }
        }
        #endregion

        #region IRFApplicationWindow
        /// <summary>
        /// Sets the window's Title from the given string.
        /// </summary>
        public override void SetRibbonTitle(string title)
        {
            Title = title;
        }
        #endregion
    }
}
