// Stand-in for the host's ribbon components: the application ribbon window base.
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents
{
    public class RFApplicationRibbonWindow : RFRibbonWindow
    {
    }

    public class RFSpinner : MSRibbon.RFRibbonUpDown
    {
    }

    public class RFRibbonSpinner : RFSpinner
    {
    }

    /// <summary>
    /// Offers the watermarks a page can have.
    /// </summary>
    public class RFWatermarkDropDownButtonGallery : Fluent.DropDownButton
    {
    }
}

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base
{
    /// <summary>
    /// A dialog shown from a ribbon window; it learns when the user closes it with the title bar's
    /// close button (or Alt+F4) rather than with one of its own buttons.
    /// </summary>
    public class RFRibbonDialogWindow : System.Windows.Window
    {
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;
        private bool _closingByX;

        public RFRibbonDialogWindow()
            : this(null)
        {
        }

        public RFRibbonDialogWindow(VALNEVIK.Huxley.RF.API.Core.Services.IRFCommandService commandService)
        {
        }

        protected override void OnSourceInitialized(System.EventArgs e)
        {
            base.OnSourceInitialized(e);
            var source = (System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromVisual(this);
            source?.AddHook((System.IntPtr hwnd, int msg, System.IntPtr wParam, System.IntPtr lParam, ref bool handled) =>
            {
                if (msg == WM_SYSCOMMAND && (wParam.ToInt32() & 0xFFF0) == SC_CLOSE)
                {
                    _closingByX = true;
                }

                return System.IntPtr.Zero;
            });
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (_closingByX)
            {
                _closingByX = false;
                OnClosingByX(e);
            }

            base.OnClosing(e);
        }

        protected virtual void OnClosingByX(System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Controls
{
    public class RFRibbonGalleryItem : Fluent.GalleryItem
    {
        private readonly System.Windows.Controls.Image _icon = new System.Windows.Controls.Image { Width = 32, Height = 32 };
        private readonly System.Windows.Controls.ContentPresenter _content = new System.Windows.Controls.ContentPresenter();

        public RFRibbonGalleryItem()
        {
            var panel = new System.Windows.Controls.DockPanel();
            panel.Children.Add(_icon);
            panel.Children.Add(_content);
            base.Content = panel;
        }

        public new object Content
        {
            get { return _content.Content; }
            set { _content.Content = value; }
        }

        public System.Windows.Media.ImageSource Icon
        {
            get { return _icon.Source; }
            set { _icon.Source = value; }
        }
    }

    public class RFRibbonDropDownButton : Fluent.DropDownButton
    {
    }

    public class RFRibbonGallery : Fluent.Gallery
    {
    }

    public class RFRibbonColorGallery : Fluent.Gallery
    {
    }

    public class RFRibbonCombo : System.Windows.Controls.ComboBox
    {
    }

    public class RFRibbonRadioButton : System.Windows.Controls.RadioButton
    {
    }
}
