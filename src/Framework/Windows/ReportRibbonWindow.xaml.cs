using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Microsoft.Windows.Controls.Ribbon;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.MSRibbon;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents;
using VALNEVIK.Huxley.RF.Core.Presentation.Design;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;
using VALNEVIK.Huxley.RF.Reports;
using VALNEVIK.Huxley.RF.Reports.Presentation.Controls;
using VALNEVIK.Huxley.RF.Reports.Views.Base;

namespace VALNEVIK.Huxley.RF.Framework.Windows
{
    public partial class ReportRibbonWindow : RFRibbonWindow
    {
        private readonly bool _isReadonly;
        private bool _isActivated;
        private RibbonTab _lastTab;
        private bool _hasShownPreview;

        public ReportRibbonWindow()
            : this(isReadonly: false)
        {
        }

        public ReportRibbonWindow(bool isReadonly)
        {
            _isReadonly = isReadonly;

            InitializeComponent();

            Loaded += ReportRibbonWindow_Loaded;
            reportRibbon.SelectionChanged += OnReportRibbonSelectionChanged;
            btnbsSaveAs.Click += OnSaveAsClicked;
            rbtnSaveReport.Click += OnSaveAsClicked;
            btnbsPrint.Click += OnPrintClicked;
            rbtnPrint.Click += OnPrintClicked;

            // Take the top and height from the primary screen's working area, in device-independent
            // units, so the window fills it vertically, whatever the XAML sizes say.
            Top = SystemParameters.WorkArea.Top;
            Height = SystemParameters.WorkArea.Height;
        }

        /// <summary>
        /// Saves the report shown, with its current parameters, as a custom report; a read-only
        /// window saves nothing.
        /// </summary>
        private void OnSaveAsClicked(object sender, RoutedEventArgs e)
        {
            var reportWorkspace = WorkspaceViewModel as IReportWorkspaceViewModel;
            if (reportWorkspace != null && !_isReadonly)
            {
                new ReportSaveAsCustomDialog(reportWorkspace) { Owner = this }.ShowDialog();
            }
        }

        /// <summary>
        /// Prints the report shown on the printer chosen in the print dialog.
        /// </summary>
        private void OnPrintClicked(object sender, RoutedEventArgs e)
        {
            var reportWorkspace = WorkspaceViewModel as IReportWorkspaceViewModel;
            var printDialog = new PrintDialog();
            if (reportWorkspace != null && printDialog.ShowDialog() == true)
            {
                var fixedDocument = reportWorkspace.GetPrintViewDocument();
                using (new PrintPreviewHelper(fixedDocument))
                {
                    printDialog.PrintDocument(fixedDocument.DocumentPaginator, reportWorkspace.Name);
                }
            }
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);

            // The width depends on the ActualWidth of the ribbon groups, so it is computed only on
            // the first activation. Later activations keep whatever width the user has set.
            if (!_isActivated)
            {
                // Our control layout isn't calculated correctly until Activated fires.
                SetWindowWidth();
                _isActivated = true;
            }
        }

        private void SetWindowWidth()
        {
            // Ideally, this would all be desgined well in advance of binding to the xaml in a dynamic and responsive way from the start, not employed near the end, but alas, we don't live in a perfect world!
            double dateRageRibbonGroupWidth = dateRageRibbonGroup.Visibility == Visibility.Visible ? dateRageRibbonGroup.ActualWidth : 0;
            double primaryRibbonFiltersWidth = grpRibbonRefinements.ActualWidth;
            // Width is at least 877 and grows with the date range and filter groups. For example,
            // 270 + 200 (date range) + 500 (filters) = 970, so the width is 970. When the date
            // range group is collapsed it adds 0. The result is then capped at the primary
            // screen's working-area width.
            var minWidth = Math.Max(877, 270 + dateRageRibbonGroupWidth + primaryRibbonFiltersWidth);
            Width = Math.Min(minWidth, System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width);
            // If the widened window would run past the right edge of the working area, shift it
            // left so its right edge lines up with that edge.
            if (Left + Width > System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width)
            {
                Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - Width;
            }
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            _lastTab = tabInsertModify;
        }

        private void OnReportRibbonSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes raised before Loaded are ignored, because the surface grids may
            // not be in ViewContainer yet.
            if (!IsLoaded)
            {
                return;
            }

            // This new because we create a custom control that wraps and sets up style triggers so the control can be hidden by default.
            // However there are no triggers that will handle changing active surface grids and thus not update the workspace view model
            // This needed for multiple workspaces and old logic needs some fixing. We ideally want the triggers to handle this
            // This event was being fired before initialization (as the string was empty) as we're passing into a commandparemeter the
            // messagename. Now we removed that context and are rely on the active tab, this code should now only fire once the ribbon and
            // surface gris are active. Thus updating the workspace view model's current view to the surface grid that the tab is active for
            SyncTabs();
        }

        public Boolean HasReportData{get; private set;}

        /// <summary>
        /// This is the new code we need to use to replace our code that relys on RaiseReportSelected and OnReportSelected
        /// to update the workspaceviewmodels viewmode resulting in either the print/standard view being shown. We are using
        /// surface grids to contain a view (in this case a surfacegrid) and the Ribbon triggers react to the SetActiveViewEvent
        /// on the surfcegrid and set the IsActiveSurface accorndingly
        /// </summary>
        private void SyncTabs()
        {
            // Without a workspace there is no view to switch, so tab changes do nothing.
            if (WorkspaceViewModel == null)
            {
                return;
            }

            // SurfaceGrids[0] is the report view and the last one, SurfaceGrids[1], is the print
            // view, matching the order in which LoadWorkspace adds them; a report view that is no
            // surface grid leaves the print view alone at index 0.
            if (tabFilters.IsSelected)
            {
                // only if we are in the print from the ribbon tabs. This can occur if massively resizing whilst the preview is shown and then clicking
                // again. We return to tabFilters via rendering changes and expect show preview. However if the last tab configuration wasn't showing
                // a view with all the data, we show an empty view.
                if (_lastTab == null || Equals(_lastTab, tabInsertModify))
                {
                    // When PREVIEW is initially selected we need to have this select happen first, thus add on temporary change to the ribbon
                    ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
                    WorkspaceViewModel.ShowPreview();
                }

                // This triggers any OnSurfaceGridIsActiveSurfaceChanged in data grid.
                ViewContainer.SurfaceGrids.Last().IsActiveSurface = true;

                _lastTab = tabFilters;
            }
            else if (tabPreview.IsSelected)
            {
                // see previous example. Additional requirement is if you see the Standard View after making a change to filter, and click print tab it should default to a preview
                // see ALPINE-5713 for more information
                if (_lastTab == null || Equals(_lastTab, tabInsertModify))
                {
                    // When PREVIEW is initially selected we need to have this select happen first, thus add on temporary change to the ribbon
                    ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
                    WorkspaceViewModel.ShowPreview();
                }

                ViewContainer.SurfaceGrids.Last().IsActiveSurface = true;
                _lastTab = tabPreview;
            }
            else if (tabInsertModify.IsSelected)
            {
                // If we do not have any data, we should revert to other tabs as Standard and Print showing a empty views is a poor user experience
                HasReportData = true;
                IRFView view = WorkspaceViewModel.View;
                if (view is IReportView)
                {
                    HasReportData = (view as IReportView).HasData;
                }

                // With no data, the view mode and active surface stay as they were. Only the last
                // tab is recorded, so the next switch to Filters or Print Preview regenerates the
                // preview.
                if (HasReportData == false)
                {
                    _lastTab = tabInsertModify;
                    return;
                }
                
                // Export, send and print stay disabled in the Standard view. They are enabled
                // again by OnReportGenerationCompleted.
                ToggleMenuItemsDependOnPreview(false);
                WorkspaceViewModel.SetViewMode(ViewMode.Standard);

                ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
                _lastTab = tabInsertModify;
            }
        }

        /// <summary>
        /// This toggles only the export, send and print items. The save items are toggled
        /// separately by ToggleSaveReport.
        /// </summary>
        private void ToggleMenuItemsDependOnPreview(bool enabled)
        {
            btnbsExport.IsEnabled = enabled;
            btnbsSend.IsEnabled = enabled;
            btnbsPrint.IsEnabled = enabled;
            rbtnPrint.IsEnabled = enabled;
        }

        private void ToggleSaveReport(bool enabled)
        {
            rbtnSaveReport.IsEnabled = enabled;
            btnbsSaveAs.IsEnabled = enabled;
        }

        private void ReportRibbonWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The printer driver might not be available when the app is initialized, so we defer the page size
            // initialisation until the ribbon window is shown.  This should affect performance for other reports
            // where the Page Size selectors are not displayed.
            
            SetupPageSizeMenus();
            InvalidateVisual();
            reportRibbon.InvalidateVisual();
            // Selecting the Standard tab is skipped when no surface grid has been added yet,
            // because indexing SurfaceGrids[0] would throw.
            if (ViewContainer != null && ViewContainer.SurfaceGrids.Count > 0)
            {
                reportRibbon.SelectedItem = tabInsertModify;
                ViewContainer.SurfaceGrids[0].IsActiveSurface = true;
            }
        }

        protected override RFRibbonWindowViewModel CreateViewModel(IRFWorkspaceViewModel workspace)
        {
            var reportWorkspace = workspace as IReportWorkspaceViewModel;

            if (reportWorkspace == null)
            {
                return null;
            }

           
            // Workspaces that are not report workspaces get no view model. The read-only flag from
            // the constructor is passed on here.
            return new ReportsRibbonWindowViewModel(this, reportWorkspace, _isReadonly);
        }

        protected override void LoadWorkspace(IRFWorkspaceViewModel workspace)
        {
            base.LoadWorkspace(workspace);

            // Loading screen is shown while data is being loaded
            // Only below dispatcher command hides the loading screen when the releveant data contexts are updated and available
            loadingScreen.Visibility = Visibility.Visible;
            
            // The loading screen is shown even when the workspace is not a report workspace. In
            // that case the early return leaves it visible.
            var reportWorkspace = workspace as IReportWorkspaceViewModel;

            if (reportWorkspace == null)
            {
                return;
            }
            
            SetNoDataMessageVisibility();

            // This is now used for data that changes after loading is completed, I.e. turning drop shadows up and down, which means the visual
            // elements are not attached to the data context at first (and are hidden by the ribbon triggers).
            var reportView = reportWorkspace.View as ReportView;
            if (reportView != null)
            {
                reportView.DataLoadProgressChanged += (sender, e) =>
                {
                    // The load counts as complete once progress reaches 100 percent or more. Any
                    // lower value disables the filter, sort and refresh groups.
                    OnDataLoadProgressChanged(e.ProgressPercentage >= 100);
                };
            }

            // Loading screen is hidden when the display changed
            Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                loadingScreen.Visibility = Visibility.Collapsed;
            }));

            reportWorkspace.ReportPreviewGenerationStarted += OnReportPreviewGenerationStarted;
            reportWorkspace.ReportPreviewGenerationCompleted += OnReportPreviewGenerationCompleted;
            reportWorkspace.ReportGenerationCompleted += OnReportGenerationCompleted;

            IRibbonControl primaryFiltersView = reportWorkspace.ReportDataViewModel.PrimaryFiltersRibbonView;
            if (primaryFiltersView != null)
            {
                // The group is cleared first so that loading a workspace again leaves exactly one
                // filters view in it.
                grpRibbonRefinements.Items.Clear();

                grpRibbonRefinements.Items.Add(primaryFiltersView);
            }

            IRibbonControl dateRangeFilterView = reportWorkspace.ReportDataViewModel.DateRangeFilterView;
            if (dateRangeFilterView != null)
            {
                dateRageRibbonGroup.Visibility = Visibility.Visible;
                dateRageRibbonGroup.Items.Clear();

                dateRageRibbonGroup.Items.Add(dateRangeFilterView);
            }
            else
            {
                dateRageRibbonGroup.Visibility = Visibility.Collapsed;
            }

            IReportDataViewModel dataViewModel = reportWorkspace.ReportDataViewModel;
            // When this is true, a one-way binding makes the notice follow later changes to
            // FirstRunWithNoData. Otherwise the notice is collapsed once and never bound.
            if (dataViewModel.FirstRunWithNoData)
            {
                runWithNoDataMessageScreen.SetBinding(VisibilityProperty,
                    new Binding("FirstRunWithNoData")
                    {
                        Source = dataViewModel,
                        Mode = BindingMode.OneWay,
                        Converter = new BooleanToVisibilityConverter()
                    });
            }
            else
            {
                runWithNoDataMessageScreen.Visibility = Visibility.Collapsed;
            }
            
            dataViewModel.ReportRefreshStarted += OnDataViewModelReportRefreshStarted;
            dataViewModel.ReportRefreshCompleted += OnDataViewModelReportRefreshCompleted;

            var isUserSortingEnabled = reportWorkspace.ReportDataViewModel.IsUserSortingEnabled;
            grpSortOptions.Visibility = isUserSortingEnabled ? Visibility.Visible : Visibility.Collapsed;
            
            ((RFViewBase)reportWorkspace.View).OwnerAppWindow = this;
            
            // A report view that is itself a surface grid goes in first, at index 0, with
            // scrolling turned on.
            if (reportWorkspace.View is RFSurfaceGrid sg)
            {
                sg.ScrollViewerRequired = true;
                ViewContainer.SurfaceGrids.Add(sg);
            }

            // The print view is always appended after the report view. SyncTabs relies on this
            // order, which puts the print view last, at index 1.
            ViewContainer.SurfaceGrids.Add(reportWorkspace.PrintView as RFSurfaceGrid);

            // Non-table views report no load progress here, so completion is signalled at idle
            // time. It is signalled again whenever the data context is replaced with a non-null
            // value.
            if (reportView is INonTableReportView)
            {
                // When the state is not loading, we need to show the data with a delay so the
                // showjumps are handled by a loading screen.
                Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
                {
                    OnDataLoadProgressChanged(true);
                }));

                // This is an issue because things aren't hooked up correctly when changing reports
                reportView.DataContextChanged += (sv, e) =>
                {
                    if (e.NewValue != null)
                    {
                        OnDataLoadProgressChanged(true);
                    }
                };
            }

            Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, new Action(() =>
            {
                // This is skipped if OnDataLoadProgressChanged has already shown the preview, so
                // the preview is not generated twice.
                if (ViewContainer.SurfaceGrids.Count > 0 && _hasShownPreview == false)
                {
                    // We can only show the preview once we have one row and at least two columns, thus this needs to be called here
                    WorkspaceViewModel.ShowPreview();
                    ViewContainer.SurfaceGrids.Last().IsActiveSurface = true;
                    loadingScreen.Visibility = Visibility.Collapsed;
                }
            }));
        }

        private void SetNoDataMessageVisibility()
        {
            if (WorkspaceViewModel == null)
            {
                return;
            }

            ReportView reportView = WorkspaceViewModel.View as ReportView;

            if (reportView == null)
            {
                return;
            }

            // With no data, the notice covers the report area and the Standard and Print Preview
            // tabs cannot be selected.
            messageScreen.Visibility = reportView.HasData ? Visibility.Collapsed : Visibility.Visible;
            tabInsertModify.IsEnabled = reportView.HasData;
            tabPreview.IsEnabled = reportView.HasData;
        }

        private void OnDataViewModelReportRefreshCompleted(object sender, EventArgs e)
        {
            // After a refresh the ribbon is re-enabled and returns to the Filters tab. Through
            // SyncTabs this leads to a new preview, because the refresh started on the Standard
            // tab.
            reportRibbon.SelectedItem = tabFilters;
            loadingScreen.Visibility = Visibility.Collapsed;

            reportRibbon.IsEnabled = true;
        }

        private void OnDataViewModelReportRefreshStarted(object sender, EventArgs e)
        {
            // Switching to the Standard tab before disabling the ribbon makes the next Filters
            // selection regenerate the preview.
            reportRibbon.SelectedItem = tabInsertModify;
            reportRibbon.IsEnabled = false;

            loadingScreen.Visibility = Visibility.Visible;

            // Dispatcher.Invoke blocks until this runs at Background priority. Work queued at
            // higher priority is processed first, so the loading screen is set again and laid out
            // before the refresh goes on.
            Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
            {
                loadingScreen.Visibility = Visibility.Visible;
                InvalidateArrange();
            }));

        }

        private void OnDataLoadProgressChanged(bool hasCompleted)
        {
            // The filter, sort and refresh groups accept input only after loading completes.
            dateRageRibbonGroup.IsEnabled = hasCompleted;
            grpSortOptions.IsEnabled = hasCompleted;
            grpRibbonRefinements.IsEnabled = hasCompleted;
            grpAddtionalFilters.IsEnabled = hasCompleted;
            grpRefreshReports.IsEnabled = hasCompleted;

            if (hasCompleted && ViewContainer.SurfaceGrids.Count > 0)
            {
                // Everytime the ribbon is initialized and we have data, default to showing the preview first
                ViewContainer.SurfaceGrids[0].IsActiveSurface = true;

                // Selecting the Filters tab and the print surface is deferred to Background
                // priority, so it runs after the report surface activation above has been
                // processed.
                Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                {
                    // This surface grid is only a placeholder so that the resize of the ribbon window renders the tabs
                    reportRibbon.SelectedItem = tabFilters;
                    ViewContainer.SurfaceGrids.Last().IsActiveSurface = true;
                }));

                // The flag is set only once a completed load has shown the preview, and the idle
                // callback in LoadWorkspace checks it.
                _hasShownPreview = true;
            }

            SetNoDataMessageVisibility();
        }

        private void ToggleTabGroups(bool toggle)
        {
            tabFilters.IsEnabled = toggle;
            tabPreview.IsEnabled = toggle;
            tabInsertModify.IsEnabled = toggle;
        }

        private void OnReportGenerationCompleted(object sender, EventArgs args)
        {
            // Tabs, output items and save items are disabled when preview generation starts and
            // enabled again only when report generation completes.
            ToggleTabGroups(true);
            ToggleMenuItemsDependOnPreview(true);
            ToggleSaveReport(true);
        }

        private void OnReportPreviewGenerationStarted(object sender, EventArgs args)
        {
            ToggleTabGroups(false);
            ToggleMenuItemsDependOnPreview(false);
            ToggleSaveReport(false);
            // Loading screen is shown while data is being loaded
            // Only below dispatcher command hides the loading screen when the releveant data contexts are updated and available
            loadingScreen.Visibility = Visibility.Visible;

            // Same synchronous Background pass as in OnDataViewModelReportRefreshStarted, so the
            // loading screen is in place before generation continues.
            Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
            {
                loadingScreen.Visibility = Visibility.Visible;
                InvalidateArrange();
            }));
        }
        private void OnReportPreviewGenerationCompleted(object sender, EventArgs args)
        {
            // The loading screen is hidden here, but the tabs and menu items stay disabled until
            // OnReportGenerationCompleted.
            loadingScreen.Visibility = Visibility.Collapsed;
        }

        public override void SetRibbonTitle(string title)
        {
            Title = title;
        }

        /// <summary>
        /// This is needed because the page sizes change out of the box in Windows 2012 and printers that support them are yet to be installed.
        /// </summary>
        private void SetupPageSizeMenus()
        {
            // Page sizes come from the view model, so this does nothing until DataContext is a
            // ReportsRibbonWindowViewModel.
            var viewModel = DataContext as ReportsRibbonWindowViewModel;
            if (viewModel == null)
            {
                return;
            }

            IEnumerable<PageMediaSize> pageSizes = viewModel.PageSizes;
            if (pageSizes != null)
            {
                // Key tips are numbered from 1 in list order. Unknown sizes also use up a number
                // even though they are hidden.
                int index = 1; //1 + last count of printer tray items
                galleryPageSize.Items.Clear();
                foreach (PageMediaSize size in pageSizes)
                {
                    var friendlyName = new HeaderedContentControl
                    {
                        FontWeight = FontWeights.Bold,
                        Margin = new Thickness(10, 0, 0, 0),
                        Header = size.PageMediaSizeName.ToPageSizeFriendlyName()
                    };

                    // Sizes named Unknown get no dimension text and a custom-page icon. They are
                    // then collapsed, so they still sit in the gallery but are not shown.
                    if (size.PageMediaSizeName != PageMediaSizeName.Unknown)
                    {
                        friendlyName.Content = new TextBlock
                        {
                            FontWeight = FontWeights.Normal,
                            Text = string.Format("{0} cm x {1} cm  ", size.Width.ToCm(), size.Height.ToCm())
                        };
                    }

                    var btn = new RFRibbonMenuButtonGalleryItem
                    {
                        Content = friendlyName
                    };

                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();

                    if (size.PageMediaSizeName == PageMediaSizeName.Unknown)
                    {
                        bitmap.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingleCustom.png", UriKind.RelativeOrAbsolute);
                    }
                    else
                    {
                        bitmap.UriSource = new Uri("pack://application:,,,/Huxley.RF.Resources;component/images/Hux32_PageSingle.png", UriKind.RelativeOrAbsolute);
                    }
                    bitmap.EndInit();
                    btn.Icon = bitmap;

                    // The gallery item carries the PageMediaSize itself as its parameter.
                    btn.Parameter = size;

                    btn.SetValue(RibbonGalleryItem.KeyTipProperty, index.ToString(CultureInfo.InvariantCulture));
                    index++;

                    if (size.PageMediaSizeName == PageMediaSizeName.Unknown)
                    {
                        btn.Visibility = Visibility.Collapsed;
                    }
                    
                    galleryPageSize.Items.Add(btn);
                }
            }
            else
            {
                // A null size list is taken to mean no printer is available. An empty list instead
                // just leaves the gallery empty.
                MessageBox.Show("No printer installed!", "Printer Error", MessageBoxButton.OK);
            }
        }
    }
}
