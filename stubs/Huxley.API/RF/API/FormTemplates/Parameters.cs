// Stand-in for the host's form parameters: which record a form prints, how many copies, and the
// payment advice of an import assist run.
using System;
using System.Collections.Generic;
using VALNEVIK.Huxley.API.Entities.MPS.ImportAssist;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;

namespace VALNEVIK.Huxley.RF.API.FormTemplates
{
    public class FormDataParams : RFDataParameterCollection
    {
        public FormDataParams(int recordId)
        {
            RecordId = recordId;
        }

        /// <summary>
        /// The company file record the form prints.
        /// </summary>
        public int RecordId { get; }
    }

    public class FormPrintingParams : FormDataParams
    {
        public FormPrintingParams(int recordId)
            : base(recordId)
        {
        }

        public int NoOfCopies { get; set; }
    }
}

namespace VALNEVIK.Huxley.RF.API.FormTemplates.Parameters.Invoices
{
    public class FormInvoiceParams : FormPrintingParams
    {
        public FormInvoiceParams(int recordId)
            : base(recordId)
        {
        }
    }

    public class FormPackingSlipParams : FormPrintingParams
    {
        public FormPackingSlipParams(int recordId)
            : base(recordId)
        {
        }
    }
}

namespace VALNEVIK.Huxley.RF.API.FormTemplates.Parameters.Cheques
{
    public class FormChequeParams : FormPrintingParams
    {
        public FormChequeParams(int recordId)
            : base(recordId)
        {
        }

        /// <summary>
        /// Which of the cheque form's layouts the cheque prints in.
        /// </summary>
        public int Layout { get; set; }
    }
}

namespace VALNEVIK.Huxley.RF.API.Core.ViewModels
{
    public class ImportAssistPaymentParams
    {
        public string FileName { get; set; }

        public string PaymentCompanyName { get; set; }

        public string CompanyAddress { get; set; }

        public string PayeeNumber { get; set; }

        public string BankAccount { get; set; }

        public string LodgementReference { get; set; }

        public DateTime AdviceDate { get; set; }

        public DateTime PaymentProcessedDate { get; set; }

        public string PaymentProcessedTime { get; set; }

        public decimal DepositAmount { get; set; }

        public List<ImportAssistPaymentLine> Lines { get; set; } = new List<ImportAssistPaymentLine>();

        public List<ImportAssistPaymentLine> ProcessedWarningLines { get; set; } = new List<ImportAssistPaymentLine>();

        public List<ImportAssistPaymentLine> NotProcessedLines { get; set; } = new List<ImportAssistPaymentLine>();

        public int PaymentProcessedCount => Lines.Count;

        public decimal PaymentProcessedTotalAmount => Total(Lines);

        public int PaymentProcessedWaringsCount => ProcessedWarningLines.Count;

        public decimal PaymentProcessedWaringsTotalAmount => Total(ProcessedWarningLines);

        public int PaymentNotProcessedCount => NotProcessedLines.Count;

        public decimal PaymentNotProcessedTotalAmount => Total(NotProcessedLines);

        private static decimal Total(IEnumerable<ImportAssistPaymentLine> lines)
        {
            var total = 0m;
            foreach (var line in lines)
            {
                total += line.Amount;
            }

            return total;
        }
    }
}

namespace VALNEVIK.Huxley.API.Entities.MPS.ImportAssist
{
    /// <summary>
    /// One payment of an import assist run.
    /// </summary>
    public class ImportAssistPaymentLine
    {
        public DateTime PaymentAdjustmentDate { get; set; }

        public string InvoiceNumber { get; set; }

        public string CustomerName { get; set; }

        public string ProviderType { get; set; }

        public string PaymentMethod { get; set; }

        public decimal Amount { get; set; }

        public string NotProcessedReason { get; set; }
    }
}
