// Stand-in for the host's rich message box and the texts it is shown with.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.UI.Framework.Utilities.XMessageBox
{
    public enum MessageBoxImage
    {
        Error
    }

    public class LinkItem
    {
        public string LinkText { get; set; }

        public string LinkUrl { get; set; }
    }

    /// <summary>
    /// A paragraph of the message, with the links it offers.
    /// </summary>
    public class BodyItem
    {
        public string Paragraph { get; set; }

        public List<LinkItem> Links { get; set; }
    }

    public class ModalDialogButton
    {
        public string Text { get; set; }

        public bool IsDefaultButton { get; set; }

        public DialogResult DialogResult { get; set; }
    }

    public static class XMessageBox
    {
        public static DialogResult ShowDialog(string title, List<BodyItem> bodyItems, List<ModalDialogButton> buttons, MessageBoxImage image)
        {
            using (var form = new Form { Text = title, Icon = image == MessageBoxImage.Error ? System.Drawing.SystemIcons.Error : null, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FormBorderStyle = FormBorderStyle.FixedDialog })
            {
                var panel = new FlowLayoutPanel { FlowDirection = System.Windows.Forms.FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                foreach (var item in bodyItems)
                {
                    if (item.Links == null)
                    {
                        panel.Controls.Add(new Label { Text = item.Paragraph, AutoSize = true, MaximumSize = new System.Drawing.Size(400, 0) });
                    }

                    foreach (var link in item.Links ?? Enumerable.Empty<LinkItem>())
                    {
                        var linkLabel = new LinkLabel { Text = link.LinkText, AutoSize = true };
                        linkLabel.LinkClicked += (s, e) => Process.Start(new ProcessStartInfo(link.LinkUrl) { UseShellExecute = true });
                        panel.Controls.Add(linkLabel);
                    }
                }

                foreach (var button in buttons)
                {
                    var control = new Button { Text = button.Text, DialogResult = button.DialogResult };
                    panel.Controls.Add(control);
                    if (button.IsDefaultButton)
                    {
                        form.AcceptButton = control;
                    }
                }

                form.Controls.Add(panel);
                return form.ShowDialog();
            }
        }
    }
}

namespace VALNEVIK.Huxley.UI.Resources
{
    public static class Languages
    {
        public const string PrintError_FailedToOpenDialog_Title = "Unable to print";

        public const string PrintError_FailedToOpenDialog_Content = "The print dialog could not be opened. Check that a printer is installed and available.";

        public const string LearnMoreButtonText = "Learn more";

        public const string OKButtonText = "OK";
    }
}
