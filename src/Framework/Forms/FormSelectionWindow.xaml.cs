/*
 * Hosts the form-selection user control in a window that opens at the top-left corner, sizes
 * itself to its content and can only be minimized. The control is built in OnInitialized, which
 * runs once InitializeComponent has loaded the XAML, so the factory must be assigned before that
 * call. The window registers with the application service when loaded and unregisters when a close
 * goes ahead. The control's close click closes the window, F1 opens help, and reload requests are
 * passed on to the control.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    /// <summary>
    /// Interaction logic for FormSelectionWindow.xaml
    /// </summary>
    public partial class FormSelectionWindow : RFSelectionWindow
    {
        internal FormSelectionWindow(FormsFactory formsFactory)
        {
            // Set before InitializeComponent because OnInitialized reads Factory to construct the
            // selection control.
            Factory = formsFactory;
            InitializeComponent();
            Left = 0;
            this.Top = 0;
            this.Loaded += new RoutedEventHandler(OnReportSelectionWindowLoaded);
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
            // Another Closing handler may already have cancelled the close; the window then stays
            // open and stays registered.
            if (e.Cancel)
            {
                return;
            }

            RFApplicationService.UnRegisterWindow(this);

            GC.Collect();
        }

        #region Properties

        private FormsFactory Factory { get; set; }

        private FormSelectionUserControl SelectionUserControl { get; set; }

        #endregion

        #region Event Handling

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // selection user control
            SelectionUserControl = new FormSelectionUserControl(Factory);
            // A close click in the control ends in Close(), which raises Closing and so
            // unregisters the window.
            SelectionUserControl.ClosedClicked += SelectionUserControl_ClosedClicked;
            borderContainer.Child = SelectionUserControl;
        }

        private void SelectionUserControl_ClosedClicked(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        #region Public Methods

        public void ShowSelectionWindow(bool showDialog, int ownerWindowHandle = 0)
        {
            // If the control was never created, nothing is shown.
            if (SelectionUserControl == null)
            {
                return;
            }

            // The host's window, when given, owns this one.
            if (ownerWindowHandle != 0)
            {
                // WindowInteropHelper takes a raw handle, so the owner does not have to be a WPF
                // window; the int is widened into an IntPtr.
                new System.Windows.Interop.WindowInteropHelper(this).Owner = new IntPtr(ownerWindowHandle);
            }

            if (showDialog)
            {
                // ShowDialog blocks until the window closes, while Show returns at once.
                ShowDialog();
            }
            else
            {
                Show();
            }
        }

        #endregion

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);

            if (e.Key != Key.F1)
            {
                return;
            }

            // Marked handled so that routed handlers further along do not act on the same F1
            // press.
            e.Handled = true;

            OpenCustomiseFormsHelp();
        }

        private static void OpenCustomiseFormsHelp()
        {
            HelpUtility.LaunchHelp("cusforms.htm", null);
        }

        /// <summary>
        /// Reload existing data to be shown in the form selection window. This method
        /// is to be called when the visibility of a form has changed.
        /// </summary>
        internal void ReloadItems()
        {
            // Does nothing if OnInitialized has not yet created the control.
            if (SelectionUserControl == null)
            {
                return;
            }
            SelectionUserControl.ReloadItems();
        }

        internal void ReloadItems(FormCategories formCategories)
        {
            // Same guard as the parameterless overload, but reloads only the given categories.
            if (SelectionUserControl == null)
            {
                return;
            }
            SelectionUserControl.ReloadItems(formCategories);
        }
    }
}
