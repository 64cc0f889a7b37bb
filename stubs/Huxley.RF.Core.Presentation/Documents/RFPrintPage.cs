// Stand-in for the host's print page: the content of one printed page of a form.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Documents
{
    public class RFPrintPage : UserControl
    {
        public static readonly Size A4 = new Size(793.7, 1122.5);

        public RFPrintPage(UIElement content)
        {
            Width = A4.Width;
            Height = A4.Height;
            Content = content;
        }

        /// <summary>
        /// Adds the page, laid out on an A4 page, to the document.
        /// </summary>
        public static void AddPage(FixedDocument document, RFPrintPage page)
        {
            var fixedPage = new FixedPage { Width = A4.Width, Height = A4.Height };
            fixedPage.Children.Add(page);
            fixedPage.Measure(A4);
            fixedPage.Arrange(new Rect(A4));
            var content = new PageContent();
            content.AddChild(fixedPage);
            document.Pages.Add(content);
        }
    }

    public static class PageContentExtensions
    {
        public static void AddChild(this PageContent pageContent, FixedPage page)
        {
            ((IAddChild)pageContent).AddChild(page);
        }
    }
}
