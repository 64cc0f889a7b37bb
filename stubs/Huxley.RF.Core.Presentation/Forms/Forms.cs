// Stand-ins for the host form library's designer view model, invoice payment appendix and forms
// migration window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Services.Forms;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.Forms.ViewModels;

namespace VALNEVIK.Huxley.RF.Forms.Windows.Components
{
    public class FormRibbonWindowViewModel : RFRibbonWindowViewModel
    {
        public FormRibbonWindowViewModel(RFRibbonWindow window, IFormWorkspaceViewModel workspace, bool isReadOnly)
            : base(workspace)
        {
            InsertTableCommand = new InsertTable(workspace);
        }

        /// <summary>
        /// Adds the table given as its parameter to the form's design.
        /// </summary>
        public ICommand InsertTableCommand { get; }

        private class InsertTable : ICommand
        {
            private readonly IFormWorkspaceViewModel _workspace;

            public InsertTable(IFormWorkspaceViewModel workspace)
            {
                _workspace = workspace;
            }

            public event EventHandler CanExecuteChanged
            {
                add { CommandManager.RequerySuggested += value; }
                remove { CommandManager.RequerySuggested -= value; }
            }

            public bool CanExecute(object parameter)
            {
                return parameter is TableInfo;
            }

            public void Execute(object parameter)
            {
                ((IFormDesign)_workspace).InsertTable((TableInfo)parameter);
            }
        }
    }
}

namespace VALNEVIK.Huxley.API.ApplicationServices.FormAppendix
{
    public interface IFormAppendixPdfComposer
    {
        byte[] Compose(byte[] mainPdf, int recordId, string templateName, FormTemplateType appendixType,
            IFormAppendixDataService appendixService, IFormService formService, DocumentConverter converter, Guid invoiceUid);
    }

    /// <summary>
    /// Adds a page listing an invoice's online payments to the invoice's PDF; an invoice without
    /// payments is left as it is.
    /// </summary>
    public class FormAppendixPdfComposer : IFormAppendixPdfComposer
    {
        public byte[] Compose(byte[] mainPdf, int recordId, string templateName, FormTemplateType appendixType,
            IFormAppendixDataService appendixService, IFormService formService, DocumentConverter converter, Guid invoiceUid)
        {
            var payments = appendixService.GetPaymentDetails(invoiceUid);
            if (payments.Count == 0)
            {
                return mainPdf;
            }

            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            var lines = new[] { formService.GetFormDisplayName(appendixType), templateName + " " + recordId }
                .Concat(payments.Select(p => string.Format("{0:d}  {1}  {2:c}", p.Date, p.PaymentMethod, p.Amount)));
            using (var pdf = PdfReader.Open(new MemoryStream(mainPdf), PdfDocumentOpenMode.Modify))
            {
                var page = pdf.AddPage();
                using (var graphics = XGraphics.FromPdfPage(page))
                {
                    graphics.DrawString(converter.ToPageText(lines), new XFont("Arial", 10), XBrushes.Black,
                        new XRect(40, 40, page.Width.Point - 80, page.Height.Point - 80), XStringFormats.TopLeft);
                }

                using (var output = new MemoryStream())
                {
                    pdf.Save(output);
                    return output.ToArray();
                }
            }
        }
    }
}

namespace VALNEVIK.Huxley.Forms.Migration.UI
{
    /// <summary>
    /// The forms migration window: it tells the user that forms customised for the edition and
    /// region can be moved into the company file; moving them is the host's and is not rebuilt.
    /// </summary>
    public class MigratorWindow : Window
    {
        private readonly TextBlock _note = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(12) };

        public MigratorWindow(ComplianceRegion complianceRegion)
        {
            Title = "Migrate Customised Forms";
            Width = 420;
            SizeToContent = SizeToContent.Height;
            ProductComplianceRegion = complianceRegion;
            var close = new Button { Content = "Close", Width = 75, Margin = new Thickness(12), HorizontalAlignment = HorizontalAlignment.Right };
            close.Click += (s, e) => Close();
            var panel = new StackPanel();
            panel.Children.Add(_note);
            panel.Children.Add(close);
            Content = panel;
        }

        public int ProductCodeAsInt { get; set; }

        public ComplianceRegion ProductComplianceRegion { get; set; }

        public void RefreshNoteText()
        {
            _note.Text = string.Format("Forms customised for {0} in {1} can be moved into this company file.",
                (ProductCode)ProductCodeAsInt, ProductComplianceRegion);
        }
    }
}
