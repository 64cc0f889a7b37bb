// Stand-in for the host's print page: the content of one printed page of a form or report, on the
// page size its workspace prints on.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Documents
{
    public class RFPrintPage : UserControl
    {
        public static readonly Size A4 = new Size(793.7, 1122.5);

        public static Size SizeOf(System.Printing.PageMediaSize size)
        {
            return new Size(size?.Width ?? A4.Width, size?.Height ?? A4.Height);
        }

        public RFPrintPage(UIElement content, Size size)
        {
            Width = size.Width;
            Height = size.Height;
            Content = content;
        }

        /// <summary>
        /// Adds the page, laid out on a page of its size, to the document.
        /// </summary>
        public static void AddPage(FixedDocument document, RFPrintPage page)
        {
            var size = new Size(page.Width, page.Height);
            var fixedPage = new FixedPage { Width = size.Width, Height = size.Height };
            fixedPage.Children.Add(page);
            fixedPage.Measure(size);
            fixedPage.Arrange(new Rect(size));
            var content = new PageContent();
            content.AddChild(fixedPage);
            document.Pages.Add(content);
        }
    }

    /// <summary>
    /// The page size a workspace prints on, A4 until the ribbon's page size gallery sets one.
    /// </summary>
    public interface IPrintPageSize
    {
        System.Printing.PageMediaSize PageSize { get; set; }
    }

    public static class PageContentExtensions
    {
        public static void AddChild(this PageContent pageContent, FixedPage page)
        {
            ((IAddChild)pageContent).AddChild(page);
        }
    }
}
