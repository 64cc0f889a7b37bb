/*
 * Shows a modal notice about a printing issue with a link to a support note. Its checkbox decides
 * whether the WPF printing check runs again. Clicking the link opens the target through the
 * operating system shell instead of navigating inside the window.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Navigation;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Framework.PrintingFixes
{
	public partial class UserMessageWindow : Window
	{
        private const string ToolUrl = "http://support.example/faq.php?p_faqid=34072";

		public UserMessageWindow()
		{
			this.InitializeComponent();
		}

	    private void OnOkClicked(object sender, RoutedEventArgs e)
	    {
	        // The check stays on only when the box is explicitly unchecked; a checked or
	        // indeterminate box turns it off.
	        RFFactory.ShouldRunCheckForWpfPrinting = this.chkMessageOption.IsChecked.HasValue && !this.chkMessageOption.IsChecked.Value;
	        this.Close();
	    }

        public static void ShowWindow(IUIProductProfile productProfile)
        {
            // A null profile returns before any window is created, so nothing is shown.
            if (productProfile == null)
            {
                return;
            }

            var dlg = new UserMessageWindow();

            // The link's default inline text is replaced before the target is set.
            dlg.lnkTool.Inlines.Clear();
            dlg.lnkTool.Inlines.Add("support note 34072");
            dlg.lnkTool.NavigateUri = new System.Uri(ToolUrl);

            dlg.ShowDialog();
        }

        private void HyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (e.Uri != null)
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            }

            // Marked handled even when the URI is null, so the hyperlink never navigates by
            // itself.
            e.Handled = true;
        }
	}
}
