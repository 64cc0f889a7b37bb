// Stand-in for the host's view base: a workspace view laid out on a surface grid, owned by the
// application window that shows it; and the print view, which shows a workspace's print document.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Design;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Views
{
    public class RFViewBase : RFSurfaceGrid, IRFView
    {
        public Window OwnerAppWindow { get; set; }
    }

    public class RFPrintView : RFViewBase
    {
        private readonly DocumentViewer _documentViewer = new DocumentViewer();

        public RFPrintView()
        {
            Children.Add(_documentViewer);
        }

        public IDocumentPaginatorSource Document
        {
            get { return _documentViewer.Document; }
            set { _documentViewer.Document = value; }
        }
    }
}
