// Stand-in for the host's ribbon components: the application ribbon window base.
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents
{
    public class RFApplicationRibbonWindow : RFRibbonWindow
    {
    }
}
