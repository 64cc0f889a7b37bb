// Stand-in for the host's ribbon components: the application ribbon window base.
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents
{
    public class RFApplicationRibbonWindow : RFRibbonWindow
    {
    }
}

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base
{
    /// <summary>
    /// A dialog shown from a ribbon window; it learns when the user closes it with the title bar's
    /// close button rather than with one of its own buttons.
    /// </summary>
    public class RFRibbonDialogWindow : System.Windows.Window
    {
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // A dialog's own buttons close it by setting DialogResult; the close button does not.
            if (DialogResult == null)
            {
                OnClosingByX(e);
            }

            base.OnClosing(e);
        }

        protected virtual void OnClosingByX(System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
