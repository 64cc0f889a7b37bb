/*
 * Shows a WPF print dialog from inside a hidden, fully transparent, topmost Windows Forms dialog.
 * ShowPrintDialogInWrapperDialog stores the WPF dialog and calls ShowDialog, which raises Load;
 * Load shows the WPF dialog, saves its result and closes the hidden form, and the saved result is
 * then returned. If opening the print dialog throws, the result becomes false, an error box with a
 * help link appears, and the exception is logged.
 */
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using VALNEVIK.Huxley.UI.Framework.Utilities.XMessageBox;
using VALNEVIK.Huxley.UI.Resources;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrintDialog = System.Windows.Controls.PrintDialog;

namespace VALNEVIK.Huxley.RF.Framework.PrintingFixes
{
    /// <summary>
    /// Ref http://stackoverflow.com/questions/2600663/wpf-print-dialog-in-windows-forms-application
    /// </summary>
    public class WPFPrintDialogWrapper : Form
    {
        private static readonly ILogger Logger = LogManager.GetCurrentClassLogger();
        private PrintDialog _wpfPrintDialog;
        /// <summary>
        /// Null only if Load never ran; otherwise it holds the dialog's result, or false after an
        /// error.
        /// </summary>
        private bool? _wpfPrintDialogResult;
        private System.ComponentModel.IContainer components = null;

        public WPFPrintDialogWrapper()
        {
            InitializeComponent();
        }

        public bool? ShowPrintDialogInWrapperDialog(PrintDialog wpfPrintDialog)
        {
            // Must be set before ShowDialog because Load reads it, and it is cleared afterwards so
            // the form no longer holds the dialog.
            _wpfPrintDialog = wpfPrintDialog;
            ShowDialog(); // this is a hack, we will never see this form even though it is a Dialog
            _wpfPrintDialog = null;
            return _wpfPrintDialogResult;
        }

        private void WPFPrintDialogWrapper_Load(object sender, EventArgs e)
        {
            try
            {
                _wpfPrintDialogResult = _wpfPrintDialog.ShowDialog();
                // Closing from inside Load ends the hidden form's modal loop, so ShowDialog in the
                // caller returns.
                Close(); // close the hidden form
            }
            catch (Exception ex)
            {
                HandlePrintDialogError(Languages.PrintError_FailedToOpenDialog_Content, "An error occurred when trying to execute WPFPrintDialogWrapper_Load", ex);
                Close();
            }
        }

        private void HandlePrintDialogError(string errorMessage, string logMessage, Exception exception)
        {
            // Set to false so the caller receives false rather than null when the dialog could not
            // open.
            _wpfPrintDialogResult = false;

            var bodyItems = new List<BodyItem> {
                new BodyItem { Paragraph = errorMessage },
                new BodyItem { Paragraph = Languages.LearnMoreButtonText, Links = new List<LinkItem> {
                    new LinkItem {
                        LinkText = Languages.LearnMoreButtonText,
                        LinkUrl = GetPrintTroubleshootingHelpLink()
                    }
                }},
            };

            XMessageBox.ShowDialog(Languages.PrintError_FailedToOpenDialog_Title, bodyItems,
                     new System.Collections.Generic.List<ModalDialogButton>
                     {
                         new ModalDialogButton {Text = Languages.OKButtonText, IsDefaultButton = true, DialogResult = DialogResult.OK},
                     }, MessageBoxImage.Error);

            // Logging happens after the message box call, with the detailed log text kept apart
            // from the user-facing message.
            Logger.ErrorException(logMessage, exception);
        }

        private static string GetPrintTroubleshootingHelpLink()
        {
            return "https://support.example/business-settings/forms/printing-help";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Opacity 0 keeps the form invisible while its modal loop runs, and the Load handler wired
        /// here is what opens the WPF dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(16F, 31F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Name = "WPFPrintDialogWrapper";
            this.Opacity = 0D;
            this.Text = "WPFPrintDialogWrapper";
            this.TopMost = true;
            this.Load += new EventHandler(this.WPFPrintDialogWrapper_Load);
            this.ResumeLayout(false);
        }
    }
}
