/*
 * Shows a paginated document in a ribbon window and lets the user print, zoom, page through and
 * close it. A caller passes the document to ShowPreview, which either reveals a no-data screen or
 * stores the document and binds it to the viewer, then shows the window. Show binds the stored
 * document again before showing. OnInitialized attaches lazily created commands to the ribbon and
 * backstage buttons. Their can-execute handlers depend on whether the viewer holds a document or
 * can move between pages, and an optional callback runs after printing.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Drawing.Printing;

using Microsoft.Windows.Controls.Ribbon;

using VALNEVIK.Huxley.RF.API.Core.Presentation;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.API.Core.Commands;
using VALNEVIK.Huxley.RF.Core.Presentation.Design.Commands;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;

namespace VALNEVIK.Huxley.RF.Framework.Windows
{
	public partial class FormPreviewRibbonWindow : RFRibbonWindow
	{
		public FormPreviewRibbonWindow()
		{
			// Builds the controls declared in the XAML, including formDocViewer and the buttons
			// that OnInitialized gives commands to.
			InitializeComponent();
		}

        /// <summary>
        /// Shared gate for the print and zoom commands. The null check on formDocViewer covers
        /// calls made before the XAML controls exist, and the result turns true only once
        /// ShowPreview or Show has bound a document.
        /// </summary>
        internal bool HasDocumentLoaded
        {
            get
            {
                return formDocViewer != null && formDocViewer.Document != null;
            }
        }
        /// <summary>
        /// Only this window reads the callback, once Print returns. Leaving it null means printing
        /// runs with no follow-up.
        /// </summary>
        public Action OnPrintCompleted { private get; set; }

        protected override void OnRibbonWindowLoded()
        {
            // Registers the window with the application service once the ribbon window reports it
            // has loaded.
            RFApplicationService.RegisterWindow (this);            
        }

        public void ShowPreview(System.Windows.Documents.IDocumentPaginatorSource document, bool hasData)
        {
            // With hasData false, only the overlay is shown and the document argument is ignored,
            // so ShowPreview(doc, false) leaves the viewer empty and print disabled. With hasData
            // true and a null document, the previously stored Document and viewer content stay as
            // they were.
            if (!hasData)
            {
                runWithNoDataMessageScreen.Visibility = Visibility.Visible;
            }
            else if (document != null)
            {
                // Stored so that a later call to Show can bind the same document to the viewer
                // again.
                Document = document;
                formDocViewer.Document = document;
            }

            // Calls the base Show directly, so the rebinding in the new Show below is skipped; the
            // document was bound just above.
            base.Show();
        }

        /// <summary>
        /// Only ShowPreview sets this, and only with a non-null document when hasData is true.
        /// </summary>
        public System.Windows.Documents.IDocumentPaginatorSource Document
        {
            get;
            private set;
        }

        /// <summary>
        /// Hides Window.Show rather than overriding it. The rebinding happens only when the call is
        /// made through a FormPreviewRibbonWindow reference, not through a Window reference.
        /// </summary>
        public new void Show()
        {
            if (Document != null)
            {
                formDocViewer.Document = Document;
            }            
            
            base.Show();
        }

        public void SetTitle(string title)
        {
            // A null or empty title keeps the current window title.
            if (string.IsNullOrEmpty(title))
                return;

            Title = title;
        }
        
        #region RibbonWindowimplementation   
        
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Commands are attached here rather than in the constructor, after the base class has
            // finished its own initialization.
            btnbsExit.Command = ExitCommand;
            // The backstage, quick access and ribbon print buttons all receive the same cached
            // command, so they share one enabled state.
            btnbsPrintForm.Command = PrintCommand;

            btnQPrintForm.Command = PrintCommand;

            rbtnPrint.Command = PrintCommand;

            rbtnZoom100p.Command = Zoom100pCommand;

            rbtnZoomOnePage.Command = Zoom1PageCommand;
            rbtnZoomTwoPages.Command = Zoom2PagesCommand;
            rbtnZoomPageWidth.Command = ZoomPageWidthCommand;

            rbtnNextPage.Command = NextPageCommand;
            rbtnPreviousPage.Command = PreviousPageCommand;
        }

        #region Commands

        #region PrintCommand

        private ICommand _printCommand;
        /// <summary>
        /// Each command property creates its RFCommand on first use and caches it, so every button
        /// bound to it gets the same instance.
        /// </summary>
        private ICommand PrintCommand
        {
            get
            {
                if (_printCommand == null)
                    _printCommand = new RFCommand(RFRibbonCommandName.Print, PrintCommand_Executed, PrintCommand_CanExecute);

                return _printCommand;
            }
        }

        private void PrintCommand_Executed(RFCommandParam param)
        {
            // The callback runs after Print returns, whatever that call did.
            formDocViewer.Print();
            if (OnPrintCompleted != null)
                OnPrintCompleted();
        }
        private bool PrintCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        #endregion

        #region Zoom100pCommand

        private ICommand _zoom100pCommand;
        private ICommand Zoom100pCommand
        {
            get
            {
                if (_zoom100pCommand == null)
                    _zoom100pCommand = new RFCommand
                                    (
                                        RFRibbonCommandName.Zoom100p
                                    , Zoom100pCommand_Executed
                                    , Zoom100pCommand_CanExecute
                                    );

                return _zoom100pCommand;
            }
        }

        /// <summary>
        /// Like the other zoom commands, this depends on a bound document rather than on the
        /// current zoom level.
        /// </summary>
        private bool Zoom100pCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void Zoom100pCommand_Executed(RFCommandParam param)
        {
            // A fixed zoom value that does not depend on the window size, unlike the fit commands
            // below.
            formDocViewer.Zoom = 100;
        }

        #endregion

        #region Zoom1PageCommand


        private ICommand _zoom1PageCommand;
        private ICommand Zoom1PageCommand
        {
            get
            {
                if (_zoom1PageCommand == null)
                    _zoom1PageCommand = new RFCommand
                                    (
                                        RFRibbonCommandName.ZoomOnePage
                                    , ZoomOnePageCommand_Executed
                                    , ZoomOnePageCommand_CanExecute
                                    );

                return _zoom1PageCommand;
            }
        }

        private bool ZoomOnePageCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void ZoomOnePageCommand_Executed(RFCommandParam param)
        {
            // Sizes the view so that at most one page fits across the visible width.
            formDocViewer.FitToMaxPagesAcross(1);
        }

        #endregion

        #region Zoom2PagesCommand

        private ICommand _zoom2PagesCommand;
        private ICommand Zoom2PagesCommand
        {
            get
            {
                if (_zoom2PagesCommand == null)
                    _zoom2PagesCommand = new RFCommand
                                    (
                                        RFRibbonCommandName.ZoomTwoPages
                                    , ZoomTwoPagesCommand_Executed
                                    , ZoomTwoPagesCommand_CanExecute
                                    );

                return _zoom2PagesCommand;
            }
        }

        private bool ZoomTwoPagesCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void ZoomTwoPagesCommand_Executed(RFCommandParam param)
        {
            // Same as the one-page fit, but lets two pages sit side by side.
            formDocViewer.FitToMaxPagesAcross(2);
        }
        #endregion

        #region ZoomPageWidthCommand

        private ICommand _zoomPageWidthCommand;
        private ICommand ZoomPageWidthCommand
        {
            get
            {
                if (_zoomPageWidthCommand == null)
                    _zoomPageWidthCommand = new RFCommand
                                    (
                                        RFRibbonCommandName.ZoomPageWidth
                                    , ZoomPageWidthCommand_Executed
                                    , ZoomPageWidthCommand_CanExecute
                                    );

                return _zoomPageWidthCommand;
            }
        }

        private bool ZoomPageWidthCommand_CanExecute(RFCommandParam param)
        {
            return HasDocumentLoaded;
        }

        private void ZoomPageWidthCommand_Executed(RFCommandParam param)
        {
            // Scales the view so that a page fills the viewer's width.
            formDocViewer.FitToWidth();
        }

        #endregion

        #region NextPageCommand

        private ICommand _nextPageCommand;
        private ICommand NextPageCommand
        {
            get
            {
                if (_nextPageCommand == null)
                    _nextPageCommand = new RFCommand
                                    (
                                        RFRibbonCommandName.NextPage
                                    , NextPageCommand_Executed
                                    , NextPageCommand_CanExecute
                                    );

                return _nextPageCommand;
            }
        }

        private bool NextPageCommand_CanExecute(RFCommandParam param)
        {
            // Relies on the viewer's own navigation state instead of HasDocumentLoaded, so the
            // command is disabled on the last page as well as when no document is bound.
            return formDocViewer != null && formDocViewer.CanGoToNextPage;
        }

        private void NextPageCommand_Executed(RFCommandParam param)
        {
            formDocViewer.NextPage();
        }

        #endregion

        #region PreviousPageCommand

        private ICommand _previousPageCommand;
        private ICommand PreviousPageCommand
        {
            get
            {
                if (_previousPageCommand == null)
                    _previousPageCommand = new RFCommand
                                    (
                                        RFRibbonCommandName.PreviousPage
                                    , PreviousPageCommand_Executed
                                    , PreviousPageCommand_CanExecute
                                    );

                return _previousPageCommand;
            }
        }

        private bool PreviousPageCommand_CanExecute(RFCommandParam param)
        {
            // Mirrors NextPageCommand_CanExecute; it is disabled on the first page and when no
            // document is bound.
            return formDocViewer != null && formDocViewer.CanGoToPreviousPage;
        }

        private void PreviousPageCommand_Executed(RFCommandParam param)
        {
            formDocViewer.PreviousPage();
        }

        #endregion

        #region ExitCommand

        private ICommand _exitCommand;
        private ICommand ExitCommand
        {
            get
            {
                if (_exitCommand == null)
                    _exitCommand = new RFCommand
                                    (
                                        RFRibbonCommandName.Exit
                                    , ExitCommand_Executed
                                    , ExitCommand_CanExecute
                                    );

                return _exitCommand;
            }
        }

        private bool ExitCommand_CanExecute(RFCommandParam param)
        {
            // Always available, so the window can be closed from the no-data screen and when no
            // document was bound.
            return true;
        }

        private void ExitCommand_Executed(RFCommandParam param)
        {
            // Closes only this preview window.
            Close();
        }

        #endregion

        #endregion

        #endregion
	}
}
