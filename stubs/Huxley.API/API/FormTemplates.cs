// Stand-in for the host's form API: print jobs, their outcome events, the records forms print, and
// the invoice payment appendix.
using System;
using System.Collections.Generic;
using System.Linq;
using VALNEVIK.Huxley.RF.API.FormTemplates;

namespace VALNEVIK.Huxley.API.FormTemplates
{
    /// <summary>
    /// A print job that writes a PDF file instead of printing.
    /// </summary>
    public class JobTicket
    {
        public JobTicket(string pdfFileName)
        {
            PdfFileName = pdfFileName;
        }

        public string PdfFileName { get; }
    }

    public class PdfGeneratedEventArgs : EventArgs
    {
        public PdfGeneratedEventArgs(string pdfFileName, bool isGenerated)
        {
            PdfFileName = pdfFileName;
            IsGenerated = isGenerated;
        }

        public string PdfFileName { get; }

        public bool IsGenerated { get; }
    }

    public class PrintingStatusChangedEventArgs : EventArgs
    {
        public PrintingStatusChangedEventArgs(bool hasPrinted)
        {
            HasPrinted = hasPrinted;
        }

        public bool HasPrinted { get; }
    }
}

namespace VALNEVIK.Huxley.RF.Data.Models.FormsDataModels.Base
{
    /// <summary>
    /// A company file record that a form prints.
    /// </summary>
    public class FormBaseModel
    {
        public int Id { get; set; }

        /// <summary>
        /// The record's identity across company files; an invoice's payments are found by it.
        /// </summary>
        public Guid? Uid { get; set; }

        /// <summary>
        /// What the company file says of the record.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// The record's lines, such as an invoice's items: the table a form's design can insert.
        /// </summary>
        public List<string> Lines { get; set; } = new List<string>();

        public override string ToString()
        {
            return string.IsNullOrEmpty(Text) ? "Record " + Id : Text;
        }
    }
}

namespace VALNEVIK.Huxley.API.ApplicationServices.Core.ViewModels
{
    public class FormPaymentDetailsAppendixParams : FormDataParams
    {
        public FormPaymentDetailsAppendixParams(int recordId, string invoiceTemplateName, Guid invoiceUid)
            : base(recordId)
        {
        }
    }
}

namespace VALNEVIK.Huxley.API.ApplicationServices.FormAppendix
{
    public class FormPaymentDetail
    {
        public DateTime Date { get; set; }

        public string PaymentMethod { get; set; }

        public decimal Amount { get; set; }
    }

    /// <summary>
    /// The online payments recorded against an invoice.
    /// </summary>
    public interface IFormAppendixDataService
    {
        IList<FormPaymentDetail> GetPaymentDetails(Guid invoiceUid);
    }

    /// <summary>
    /// Invoice forms take a payment details appendix; the invoice model's Uid finds its payments.
    /// </summary>
    public static class FormAppendixTemplatePolicy
    {
        public static bool IsAppendixCandidate(FormTemplateDefinition formDefinition)
        {
            return formDefinition?.TemplateInfo != null && formDefinition.TemplateInfo.Category == FormCategories.SalesInvoices
                && formDefinition.TemplateType.ToString().EndsWith("Invoice", StringComparison.Ordinal);
        }

        public static Guid? GetUid(object formModel)
        {
            return (formModel as VALNEVIK.Huxley.RF.Data.Models.FormsDataModels.Base.FormBaseModel)?.Uid;
        }
    }
}

namespace VALNEVIK.Huxley.API.Services.Forms
{
    /// <summary>
    /// The company file's form records.
    /// </summary>
    public interface IFormService
    {
        string GetFormDisplayName(FormTemplateType formType);
    }
}

namespace VALNEVIK.Huxley.API.Core
{
    /// <summary>
    /// Turns a list of lines into the text of a document page.
    /// </summary>
    public class DocumentConverter
    {
        public string ToPageText(IEnumerable<string> lines)
        {
            return string.Join(Environment.NewLine, lines.ToArray());
        }
    }
}
