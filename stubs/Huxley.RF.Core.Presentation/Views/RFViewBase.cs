// Stand-in for the host's view base: a workspace view laid out on a surface grid, owned by the
// application window that shows it.
using System.Windows;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Design;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Views
{
    public class RFViewBase : RFSurfaceGrid, IRFView
    {
        public Window OwnerAppWindow { get; set; }
    }
}
