/*
 * Shows a paginated document in a ribbon window and binds its ribbon buttons to commands for
 * printing, zooming, paging and closing. Callers pass the document through ShowPreview, which
 * either shows a no-data message with the viewer cleared or loads the document, and then shows the
 * window. Document keeps the last loaded document so that Show can put it back into the viewer.
 * Each command is created on first access to its property and cached in a field; print and zoom
 * depend on a loaded document, paging on the viewer's page position.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using VALNEVIK.Huxley.RF.API.Core.Commands;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents;
using VALNEVIK.Huxley.RF.Core.Presentation.Design.Commands;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;

namespace VALNEVIK.Huxley.RF.Forms.Presentation
{
    /// <summary>
    /// Interaction logic for FormPreviewWindow.xaml
    /// </summary>
    public partial class FormPreviewWindow : RFApplicationRibbonWindow
    {
        public FormPreviewWindow()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it assigns commands to buttons that the
            // XAML creates.
            SetCommandBindings();
        }

        /// <summary>
        /// True only when the viewer exists and holds a document; the CanExecute handlers for print
        /// and every zoom command return this value.
        /// </summary>
        internal bool HasDocumentLoaded
        {
            get { return formDocViewer != null && formDocViewer.Document != null; }
        }

        protected override void OnRibbonWindowLoded()
        {
            RFApplicationService.RegisterWindow(this);
        }

        /// <summary>
        /// When hasData is false, the document argument is ignored and both Document and the viewer
        /// are cleared. When hasData is true but document is null, the earlier Document and message
        /// visibility are left unchanged. The window is shown in every case.
        /// </summary>
        public void ShowPreview(IDocumentPaginatorSource document, bool hasData)
        {
            if (!hasData)
            {
                runWithNoDataMessageScreen.Visibility = Visibility.Visible;
                Document = null;
                formDocViewer.Document = null;
            }
            else if (document != null)
            {
                runWithNoDataMessageScreen.Visibility = Visibility.Collapsed;
                Document = document;
                formDocViewer.Document = document;
            }
            base.Show();
        }

        /// <summary>
        /// Set only by ShowPreview; Show reads it to reattach the document to the viewer.
        /// </summary>
        public IDocumentPaginatorSource Document { get; private set; }

        /// <summary>
        /// Hides Window.Show rather than overriding it, so this version runs only when called
        /// through a FormPreviewWindow reference. It reattaches the stored Document before showing,
        /// and leaves the viewer as it is when Document is null.
        /// </summary>
        public new void Show()
        {
            if(Document != null)
            {
                formDocViewer.Document = Document;
            }
            base.Show();
        }

        /// <summary>
        /// A null or empty title is ignored, which leaves both the ribbon title and the window
        /// title unchanged.
        /// </summary>
        public void SetTitle(string title)
        {
             if(!string.IsNullOrEmpty(title))
             {
                 ribbon.Title = title;
                 base.Title = title;
             }
        }

        #region Commands

        private void SetCommandBindings()
        {
            btnbsExit.Command = ExitCommand;
            // The same print command backs two buttons, so both are enabled and disabled together.
            btnbsPrintForm.Command = PrintCommand;
            rbtnPrint.Command = PrintCommand;
            rbtnZoom100p.Command = Zoom100pCommand;
            rbtnZoomOnePage.Command = Zoom1PageCommand;
            rbtnZoomTwoPages.Command = Zoom2PagesCommand;
            rbtnZoomPageWidth.Command = ZoomPageWidthCommand;
            rbtnNextPage.Command = NextPageCommand;
            rbtnPreviousPage.Command = PreviousPageCommand;
        }

        private ICommand PrintCommand
        {
            get
            {
                // Created on first access and cached in _printCommand, so every later read returns
                // the same instance; the other command properties follow this pattern.
                return _printCommand ??
                    (_printCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormPrint, PrintCommand_Executed, PrintCommand_CanExecute));
            }
        }
        private ICommand Zoom100pCommand
        {
            get
            {
                return _zoom100pCommand ??
                    (_zoom100pCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormZoom100, Zoom100pCommand_Executed, Zoom100pCommand_CanExecute));
            }
        }
        private ICommand Zoom1PageCommand
        {
            get
            {
                return _zoom1PageCommand ??
                    (_zoom1PageCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormZoomOnePage, ZoomOnePageCommand_Executed, ZoomOnePageCommand_CanExecute));
            }
        }
        private ICommand Zoom2PagesCommand
        {
            get
            {
                return _zoom2PagesCommand ??
                    (_zoom2PagesCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormZoomTwoPages, ZoomTwoPagesCommand_Executed, ZoomTwoPagesCommand_CanExecute));
            }
        }
        private ICommand ZoomPageWidthCommand
        {
            get
            {
                return _zoomPageWidthCommand ??
                    (_zoomPageWidthCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormZoomPageWidth, ZoomPageWidthCommand_Executed, ZoomPageWidthCommand_CanExecute));
            }
        }
        private ICommand NextPageCommand
        {
            get
            {
                return _nextPageCommand ??
                    (_nextPageCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormZoomNextPage, NextPageCommand_Executed, NextPageCommand_CanExecute));
            }
        }
        private ICommand PreviousPageCommand
        {
            get
            {
                return _previousPageCommand ??
                    (_previousPageCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormZoomPreviousPage, PreviousPageCommand_Executed, PreviousPageCommand_CanExecute));
            }
        }
        private ICommand ExitCommand
        {
            get
            {
                return _exitCommand ??
                    (_exitCommand = new RFCommand(RFRibbonCommandName.AppManagerReportPreviewFormClose, ExitCommand_Executed, ExitCommand_CanExecute));
            }
        }
        #endregion

        /// <summary>
        /// Backing fields for the lazily created commands; each stays null until its property is
        /// first read.
        /// </summary>
        private RFCommand _printCommand;
        private RFCommand _zoom100pCommand;
        private RFCommand _zoom1PageCommand;
        private RFCommand _zoom2PagesCommand;
        private RFCommand _zoomPageWidthCommand;
        private RFCommand _nextPageCommand;
        private RFCommand _previousPageCommand;
        private RFCommand _exitCommand;

        #region Command Execution

        private void PrintCommand_Executed(RFCommandParam param)
        {
            formDocViewer.Print();
        }

        private bool PrintCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private bool Zoom100pCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void Zoom100pCommand_Executed(RFCommandParam param)
        {
            formDocViewer.Zoom = 100;
        }

        private bool ZoomOnePageCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void ZoomOnePageCommand_Executed(RFCommandParam param)
        {
            // One page across fits a whole page in the view; the two-page command passes 2 to show
            // two pages side by side.
            formDocViewer.FitToMaxPagesAcross(1);
        }

        private bool ZoomTwoPagesCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void ZoomTwoPagesCommand_Executed(RFCommandParam param)
        {
            formDocViewer.FitToMaxPagesAcross(2);
        }

        private bool ZoomPageWidthCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void ZoomPageWidthCommand_Executed(RFCommandParam param)
        {
            formDocViewer.FitToWidth();
        }

        private bool NextPageCommand_CanExecute(RFCommandParam param)
        {
            // Paging uses the viewer's own page position rather than HasDocumentLoaded, so next
            // page is disabled on the last page and previous page on the first.
            return formDocViewer != null && formDocViewer.CanGoToNextPage;
        }

        private void NextPageCommand_Executed(RFCommandParam param)
        {
            formDocViewer.NextPage();
        }

        private bool PreviousPageCommand_CanExecute(RFCommandParam param)
        {
            return formDocViewer != null && formDocViewer.CanGoToPreviousPage;
        }

        private void PreviousPageCommand_Executed(RFCommandParam param)
        {
            formDocViewer.PreviousPage();
        }

        private bool ExitCommand_CanExecute(RFCommandParam param)
        {
            // Always true, so the window can be closed even when no document is loaded.
            return true;
        }

        private void ExitCommand_Executed(RFCommandParam param)
        {
            Close();
        }
        #endregion
    }
}
