/*
 * Builds a payment import report as a WPF FlowDocument and writes it out as a PDF. GeneratePdf
 * stacks intro text, then a header table and a data table for each of three sections: processed,
 * processed with warnings, and not processed. It closes with a bank deposit summary. The
 * document's paginator is wrapped in DocumentPaginatorWrapper, which shrinks each page to fit
 * inside margins and draws a fixed header band above the content. The paginated result goes
 * through XpsManager into XPS bytes, which PdfManager then converts into the target file. Every
 * table cell, total and header line reads from the one ImportAssistPaymentParams instance passed
 * in.
 */
using System;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Media;
using System.Printing;
using System.IO.Packaging;
using System.Windows.Xps.Packaging;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Reports.Documents.Export;
using VALNEVIK.Huxley.API.Entities.MPS.ImportAssist;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public class MpsPdfGenerator
    {
        /// <summary>
        /// Fills every report section from formsParams and converts the result to PDF at fileName.
        /// formsParams is also handed to the paginator wrapper, which reads it again for each page
        /// header during conversion.
        /// </summary>
        public bool GeneratePdf(API.Core.ViewModels.ImportAssistPaymentParams formsParams, String fileName)
        {
            FlowDocument fDocument = new FlowDocument();

            // The wrapper gives this document a 780-wide inner page, so a 500 column width leaves
            // room for only one text column.
            fDocument.ColumnWidth = 500;

            fDocument.PageHeight = 600;

            fDocument.Blocks.Add(new Paragraph(new Run("CustomerPayments  \r\n\r\n   Automatically Processed" )));
            fDocument.Blocks.Add(new Paragraph(new Run("The following payments were automatically processed for " + formsParams.PaymentCompanyName + " " + "Amounts with an asterisk *  indicate that the invoice is still open.")));
            // Header and data are separate Table blocks, and the two use the same column widths so
            // their columns line up. The same pattern repeats for the other two sections below.
            fDocument.Blocks.Add(CreateProcessedPaymentsHeader()); fDocument.Blocks.Add(InitializeProcessedPaymentsTable(formsParams));
            fDocument.Blocks.Add(new Paragraph(new Run("\r\n Processed with Warnings \r\n The following payment(s) were automatically processed with warnings for the reason shown.")));
            fDocument.Blocks.Add(CreatePaymentsWithWarningsHeader()); fDocument.Blocks.Add(InitializeProcessedWithWarningsTable(formsParams));
            fDocument.Blocks.Add(new Paragraph(new Run("Not Processed \r\n The following payment(s) were unable to be automatically processed for the reason shown. These must be processed manually.")));
            fDocument.Blocks.Add(CreateNotProcessedHeader()); fDocument.Blocks.Add(InitializeNotProcessedTable(formsParams));
            // Spaces and tabs pad the labels so the values roughly line up. DepositAmount uses the
            // current culture's currency format, and AdviceDate uses its default string form.
            fDocument.Blocks.Add(new Paragraph(new Run("Bank Deposit: \r\n\r\t   Bank Account:" + "                                 " + formsParams.BankAccount + "  \r\n" + "\t   Date:" + "                                                " + formsParams.AdviceDate + " \r\n" + "\t   Your Bank Statement Reference:" + formsParams.LodgementReference + "  \r\n" + "\t   Deposit Amount:" + "                            " + formsParams.DepositAmount.ToString("c") + "    ")));

            // The integer divisions are exact and give a 900x1056 page with a 60x140 margin. The
            // wrapper turns these into a 780x576 content area and adds the per-page header.
            var byteArrayXps = XpsManager.ConvertToXps(new DocumentPaginatorWrapper(((IDocumentPaginatorSource)fDocument).DocumentPaginator, new Size(3600 / 4, 4224 / 4), new Size(240 / 4, 560 / 4), formsParams), null);
            new PdfManager().ConvertFromXPS(byteArrayXps, fileName);

            // Reaching this line returns true. Any failure in the conversion calls above surfaces
            // as an exception instead.
            return true;

        }
        #region ProcessedPayments
        /// <summary>
        /// Builds a one-row bold header for the processed section with widths 100, 100, 200, 100,
        /// 100, 200. InitializeProcessedPaymentsTable repeats these widths, so keep the two in
        /// step.
        /// </summary>
        public static System.Windows.Documents.Table CreateProcessedPaymentsHeader()
        {

            Table fTable = new Table();
            int columnCount = 6;
            for (int i = 0; i < columnCount; i++)
            {
                fTable.Columns.Add(new TableColumn());
            }
            fTable.RowGroups.Add(new TableRowGroup());
            fTable.RowGroups[0].Rows.Add(new TableRow());
            TableRow currentRow = fTable.RowGroups[0].Rows[0];
            // Foreground and FontWeight are set on the row and inherited by its cells, so setting
            // the weight after the cells are added still applies to them.
            currentRow.Foreground = Brushes.Black;
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Date Paid"))));
            fTable.Columns[0].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Invoice"))));
            fTable.Columns[1].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Customer Name"))));
            fTable.Columns[2].Width = new GridLength(200);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Type"))));
            fTable.Columns[3].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Method"))));
            fTable.Columns[4].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Amount"))));
            fTable.Columns[5].Width = new GridLength(200);
            currentRow.FontWeight = System.Windows.FontWeights.Bold;

            return fTable;

        }

        /// <summary>
        /// Emits one row per entry in Lines, then an underline row and a total row. The table has
        /// six columns to match the header and the six-column underline cell.
        /// </summary>
        public static System.Windows.Documents.Table InitializeProcessedPaymentsTable(API.Core.ViewModels.ImportAssistPaymentParams importAssistParams)
        {
            Table fTable = new Table();
            int columnCount = 6;
            for (int i = 0; i < columnCount; i++)
            {
                fTable.Columns.Add(new TableColumn());
            }
            fTable.Columns[0].Width = new GridLength(100);
            fTable.Columns[1].Width = new GridLength(100);
            fTable.Columns[2].Width = new GridLength(200);
            fTable.Columns[3].Width = new GridLength(100);
            fTable.Columns[4].Width = new GridLength(100);
            fTable.Columns[5].Width = new GridLength(200);
            fTable.RowGroups.Add(new TableRowGroup());

            // count tracks the zero-based row index for striping. For three lines, indexes 0, 1
            // and 2 give only the middle row a WhiteSmoke background.
            int count = 0;
            foreach (var line in importAssistParams.Lines)
            {
                TableRow _processedRow = new TableRow();
                if (count % 2 != 0)
                {
                    _processedRow.Background = Brushes.WhiteSmoke;
                    _processedRow.Foreground = Brushes.Black;
                }
                // Dates use the current culture's short date format, and amounts below use its
                // currency format.
                _processedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.PaymentAdjustmentDate.ToShortDateString()))));
                _processedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.InvoiceNumber))));
                _processedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.CustomerName))));
                _processedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.ProviderType))));
                _processedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.PaymentMethod))));
                _processedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.Amount.ToString("c")))));
                fTable.RowGroups[0].Rows.Add(_processedRow);
                count++;
            }
            // A single cell with a bottom border draws a rule under the data rows, across all six
            // columns.
            TableRow underLineRow = new TableRow();
            underLineRow.Cells.Add(UnderLineRow());
            fTable.RowGroups[0].Rows.Add(underLineRow);

            TableRow totalRow = new TableRow();
            // The count and the total come from the params' precomputed fields, not from the rows
            // rendered above. They match the table only if the caller keeps them consistent with
            // Lines.
            totalRow.Cells.Add(new TableCell(new Paragraph(new Run("Total Payment(s) (" + importAssistParams.PaymentProcessedCount.ToString() + ")"))));
            // The label spans 5 columns, so the amount lands under the Amount header in the last
            // column.
            totalRow.Cells[0].ColumnSpan = 5;
            totalRow.Cells.Add(new TableCell(new Paragraph(new Run(importAssistParams.PaymentProcessedTotalAmount.ToString("c")))));
            // Right alignment keeps the total flush with the amount values above it.
            totalRow.Cells[1].TextAlignment = TextAlignment.Right;
            fTable.RowGroups[0].Rows.Add(totalRow);

            return fTable;
        }
        #endregion

        #region ProcessedWithWarnings
        /// <summary>
        /// Five header columns. The loop's 200 width is only a starting value, since each column is
        /// reassigned below, giving 100, 100, 200, 200, 100.
        /// </summary>
        public static System.Windows.Documents.Table CreatePaymentsWithWarningsHeader()
        {
            Table fTable = new Table();
            int columnCount = 5;
            for (int i = 0; i < columnCount; i++)
            {
                fTable.Columns.Add(new TableColumn());
                fTable.Columns[i].Width = new GridLength(200);
            }
            fTable.RowGroups.Add(new TableRowGroup());
            fTable.RowGroups[0].Rows.Add(new TableRow());
            TableRow currentRow = fTable.RowGroups[0].Rows[0];
            currentRow.Foreground = Brushes.Black;
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Date Paid"))));
            fTable.Columns[0].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Invoice"))));
            fTable.Columns[1].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Customer Name"))));
            fTable.Columns[2].Width = new GridLength(200);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Warning Message"))));
            fTable.Columns[3].Width = new GridLength(200);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Amount"))));
            fTable.Columns[4].Width = new GridLength(100);
            currentRow.FontWeight = System.Windows.FontWeights.Bold;

            return fTable;

        }

        
        /// <summary>
        /// Six columns are created so the underline spans the table, but each data row fills five
        /// cells, at the header's widths; column 5 keeps its default width.
        /// </summary>
        public static System.Windows.Documents.Table InitializeProcessedWithWarningsTable(API.Core.ViewModels.ImportAssistPaymentParams importAssistParams)
        {
            Table fTable = new Table();
            int columnCount = 6;
            for (int i = 0; i < columnCount; i++)
            {
                fTable.Columns.Add(new TableColumn());
            }
            fTable.Columns[0].Width = new GridLength(100);
            fTable.Columns[1].Width = new GridLength(100);
            fTable.Columns[2].Width = new GridLength(200);
            fTable.Columns[3].Width = new GridLength(200);
            fTable.Columns[4].Width = new GridLength(100);
            fTable.RowGroups.Add(new TableRowGroup());

            int count = 0;

            // Each warning line fills five cells: date, invoice, customer, reason and amount.
            foreach (var line in importAssistParams.ProcessedWarningLines)
            {
              TableRow _processedWarningRow = new TableRow();
              if (count % 2 != 0)
              {
                _processedWarningRow.Background = Brushes.WhiteSmoke;
                _processedWarningRow.Foreground = Brushes.Black;
              }
                _processedWarningRow.Cells.Add(new TableCell(new Paragraph(new Run(line.PaymentAdjustmentDate.ToShortDateString()))));
                _processedWarningRow.Cells.Add(new TableCell(new Paragraph(new Run(line.InvoiceNumber))));
                _processedWarningRow.Cells.Add(new TableCell(new Paragraph(new Run(line.CustomerName))));
                // The "Warning Message" column is filled from NotProcessedReason.
                _processedWarningRow.Cells.Add(new TableCell(new Paragraph(new Run(line.NotProcessedReason))));
                _processedWarningRow.Cells.Add(new TableCell(new Paragraph(new Run(line.Amount.ToString("c")))));
                // count is bumped before the row is added. Only its parity matters for striping,
                // so the order has no visible effect.
                count++;
                fTable.RowGroups[0].Rows.Add(_processedWarningRow);
            }

            TableRow underLineRow = new TableRow();
            underLineRow.Cells.Add(UnderLineRow());
            fTable.RowGroups[0].Rows.Add(underLineRow);

            TableRow totalRow = new TableRow();
            // The count and amount come from the params' Warings fields, not from the loop.
            totalRow.Cells.Add(new TableCell(new Paragraph(new Run("Total Payments (" + importAssistParams.PaymentProcessedWaringsCount.ToString() + ")"))));
            // Label spans 4 columns, so the total lands under Amount in the fifth position.
            totalRow.Cells[0].ColumnSpan = 4;
            totalRow.Cells.Add(new TableCell(new Paragraph(new Run(importAssistParams.PaymentProcessedWaringsTotalAmount.ToString("c")))));
            totalRow.Cells[1].TextAlignment = TextAlignment.Right;
            fTable.RowGroups[0].Rows.Add(totalRow);

            return fTable;
        }
        #endregion

        #region NotProcessed
        /// <summary>
        /// Six header columns. The loop's 230 is overwritten for every column below, ending as 100,
        /// 100, 250, 100, 100, 100, which InitializeNotProcessedTable mirrors.
        /// </summary>
        public static System.Windows.Documents.Table CreateNotProcessedHeader()
        {
            Table fTable = new Table();
            int columnCount = 6;
            for (int i = 0; i < columnCount; i++)
            {
                fTable.Columns.Add(new TableColumn());
                fTable.Columns[i].Width = new GridLength(230);
            }
            fTable.RowGroups.Add(new TableRowGroup());
            fTable.RowGroups[0].Rows.Add(new TableRow());
            TableRow currentRow = fTable.RowGroups[0].Rows[0];
            currentRow.Foreground = Brushes.Black;
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Date Paid"))));
            fTable.Columns[0].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Invoice"))));
            fTable.Columns[1].Width = new GridLength(100);
            // This section has no customer column. The reason text takes the third, 250-wide
            // column instead.
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Reason not processed"))));
            fTable.Columns[2].Width = new GridLength(250);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Type"))));
            fTable.Columns[3].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Method"))));
            fTable.Columns[4].Width = new GridLength(100);
            currentRow.Cells.Add(new TableCell(new Paragraph(new Run("Amount"))));
            fTable.Columns[5].Width = new GridLength(100);
            currentRow.FontWeight = System.Windows.FontWeights.Bold;

            return fTable;

        }

        /// <summary>
        /// Builds the not-processed rows in the header's column order, then the same underline and
        /// total rows used by the other sections.
        /// </summary>
        public static System.Windows.Documents.Table InitializeNotProcessedTable(API.Core.ViewModels.ImportAssistPaymentParams importAssistParams)
        {
            Table fTable = new Table();
            int columnCount = 6;
            for (int i = 0; i < columnCount; i++)
            {
                fTable.Columns.Add(new TableColumn());
            }
            fTable.Columns[0].Width = new GridLength(100);
            fTable.Columns[1].Width = new GridLength(100);
            fTable.Columns[2].Width = new GridLength(250);
            fTable.Columns[3].Width = new GridLength(100);
            fTable.Columns[4].Width = new GridLength(100);
            fTable.Columns[5].Width = new GridLength(100);
            fTable.RowGroups.Add(new TableRowGroup());

            int count = 0;

            foreach (var line in importAssistParams.NotProcessedLines)
            {
              TableRow _notProcessedRow = new TableRow();
              if (count % 2 != 0)
              {
                _notProcessedRow.Background = Brushes.WhiteSmoke;
                _notProcessedRow.Foreground = Brushes.Black;
              }
                _notProcessedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.PaymentAdjustmentDate.ToShortDateString()))));
                _notProcessedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.InvoiceNumber))));
                // The reason sits in the third cell, matching the "Reason not processed" header.
                _notProcessedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.NotProcessedReason))));
                _notProcessedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.ProviderType))));
                _notProcessedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.PaymentMethod))));
                _notProcessedRow.Cells.Add(new TableCell(new Paragraph(new Run(line.Amount.ToString("c")))));
                fTable.RowGroups[0].Rows.Add(_notProcessedRow);
                count++;
            }

            TableRow underLineRow = new TableRow();
            underLineRow.Cells.Add(UnderLineRow());
            fTable.RowGroups[0].Rows.Add(underLineRow);

            TableRow totalRow = new TableRow();
            totalRow.Cells.Add(new TableCell(new Paragraph(new Run("Total Payment(s) (" + importAssistParams.PaymentNotProcessedCount.ToString() + ")"))));
            // Label spans 5 columns, with the total under Amount in the sixth position.
            totalRow.Cells[0].ColumnSpan = 5;
            totalRow.Cells.Add(new TableCell(new Paragraph(new Run(importAssistParams.PaymentNotProcessedTotalAmount.ToString("c")))));
            totalRow.Cells[1].TextAlignment = TextAlignment.Right;
            fTable.RowGroups[0].Rows.Add(totalRow);

            return fTable;
        }
        #endregion

        /// <summary>
        /// Returns a borderless cell with only a 1-unit black bottom edge, spanning six columns.
        /// Every data table defines at least six columns so this span fits.
        /// </summary>
        static TableCell UnderLineRow()
        {
            // ColumnSpan 6 is why the warnings table declares a sixth column even though its rows
            // use five.
            return new TableCell() { BorderThickness = new Thickness(0, 0, 0, 1), ColumnSpan = 6, BorderBrush = Brushes.Black };
        }

    }

    /// <summary>
    /// Wraps another paginator so each page is drawn inside margins, scaled slightly, and topped
    /// with a header band built from the payment params. Page count, validity and source are passed
    /// straight through to the wrapped paginator.
    /// </summary>
    public class DocumentPaginatorWrapper : DocumentPaginator
    {
        /// <summary>
        /// Full page size, returned with every DocumentPage. The inner paginator gets the smaller
        /// content size.
        /// </summary>
        private Size m_PageSize;
        /// <summary>
        /// Width is the left/right margin. Height is the top margin after the constructor adds 200
        /// for the header band.
        /// </summary>
        private Size m_Margin;
        private DocumentPaginator m_Paginator;
        /// <summary>
        /// Created on the first GetPage call and reused for later pages. The other header typefaces
        /// are built anew for each page.
        /// </summary>
        private Typeface m_Typeface;
        /// <summary>
        /// Read on every GetPage call for the header text, so it must stay populated until
        /// pagination ends.
        /// </summary>
        private API.Core.ViewModels.ImportAssistPaymentParams _formsParams;

        public DocumentPaginatorWrapper(DocumentPaginator paginator, Size pageSize, Size margin, API.Core.ViewModels.ImportAssistPaymentParams formsParams)
        {
            this.m_PageSize = pageSize;
            this.m_Margin = margin;
            // Adds 200 to the top margin to leave room for the header block. With the values
            // passed in, 140 becomes 340. Only m_Margin gets the extra 200; the margin argument
            // stays the bottom margin.
            this.m_Margin.Height = margin.Height + 200;
            this.m_Paginator = paginator;
            this._formsParams = formsParams;
            // The inner page is what is left inside the margins, the enlarged top one and the
            // bottom one. For 900x1056 with margin 60x140, this gives 900-120 by 1056-340-140 =
            // 780 by 576.
            this.m_Paginator.PageSize = new Size(this.m_PageSize.Width - margin.Width * 2, this.m_PageSize.Height - this.m_Margin.Height - margin.Height);
        }

        /// <summary>
        /// Shifts a page box by the same offset as the page's TranslateTransform, so the reported
        /// boxes match where the content is drawn. For example, a ContentBox at (0,0) moves to
        /// (60,340).
        /// </summary>
        private Rect Move(Rect rect)
        {
            // Rect.Empty carries no usable position or size, so it is returned untouched instead
            // of being offset.
            if (rect.IsEmpty)
            {
                return rect;
            }
            return new Rect(rect.Left + m_Margin.Width, rect.Top + m_Margin.Height,
                            rect.Width, rect.Height);
        }

        /// <summary>
        /// Composes one output page: the inner page's visual, scaled and centred, plus a header
        /// drawing. The whole page is then shifted by the margins.
        /// </summary>
        public override DocumentPage GetPage(int pageNumber)
        {
            var page = m_Paginator.GetPage(pageNumber);
            ContainerVisual newpage = new ContainerVisual();
            // FormattedText needs the DPI scale to measure glyphs, so it is read from the new
            // container visual.
            double pixelsPerDip = VisualTreeHelper.GetDpi(newpage).PixelsPerDip;
            DrawingVisual dvH = new DrawingVisual();

            using (DrawingContext dct = dvH.RenderOpen())
            {
                if (m_Typeface == null)
                    m_Typeface = new Typeface("Times New Roman");

                // pageNumber is zero-based, so page 0 prints as "Page 1".
                var headerText = new FormattedText("Page " + (pageNumber + 1).ToString(), System.Globalization.CultureInfo.CurrentCulture,
                            FlowDirection.LeftToRight, m_Typeface, 14, Brushes.Black, pixelsPerDip);
                headerText.SetFontWeight(System.Windows.FontWeights.Bold);
                // Header y values are negative because they are drawn relative to the content's
                // top-left. After the later translate by (60,340), this point lands at (810,240)
                // on the 900-wide page.
                dct.DrawText(headerText, new Point(750, -100));

                var mpsTextHeader1 = new FormattedText(_formsParams.PaymentCompanyName, System.Globalization.CultureInfo.CurrentCulture,
                           FlowDirection.LeftToRight, new Typeface("Arial"), 30, Brushes.Black, pixelsPerDip);
                mpsTextHeader1.SetFontWeight(System.Windows.FontWeights.Bold);
                // With centre alignment, the x of 380 is the middle of the text, not its left
                // edge. The name therefore stays centred on about x 440 of the page whatever its
                // length.
                mpsTextHeader1.TextAlignment = TextAlignment.Center;
                dct.DrawText(mpsTextHeader1, new Point(380, -210));

                // Line breaks in the address become spaces so it draws as a single line. A null
                // CompanyAddress would throw here.
                var mpsTextHeader2 = new FormattedText(_formsParams.CompanyAddress.Replace("\r\n", " "), System.Globalization.CultureInfo.CurrentCulture,
                         FlowDirection.LeftToRight, new Typeface("Arial"), 20, Brushes.Black, pixelsPerDip);
                dct.DrawText(mpsTextHeader2, new Point(180, -180));

                var mpsTextHeader3 = new FormattedText("M-Powered Import Assist Activity Report", System.Globalization.CultureInfo.CurrentCulture,
                         FlowDirection.LeftToRight, new Typeface("Arial"), 30, Brushes.Black, pixelsPerDip);
                mpsTextHeader3.SetFontWeight(System.Windows.FontWeights.Bold);
                // At y -150 after the translate, this title sits at page y 190, between the
                // address and the date lines.
                dct.DrawText(mpsTextHeader3, new Point(90, -150));

                var mpsTextHeader4 = new FormattedText("Date Processed: " + _formsParams.PaymentProcessedDate, System.Globalization.CultureInfo.CurrentCulture,
                         FlowDirection.LeftToRight, new Typeface("Arial"), 17, Brushes.Black, pixelsPerDip);
                mpsTextHeader4.SetFontWeight(System.Windows.FontWeights.Bold);
                // The header lines run from y -210 to -20, which lands at page y 130 to 320. Most
                // of that is inside the 200 units the constructor added to the top margin.
                dct.DrawText(mpsTextHeader4, new Point(0, -100));

                var mpsTextHeader5 = new FormattedText("Time Processed: " + _formsParams.PaymentProcessedTime, System.Globalization.CultureInfo.CurrentCulture,
                         FlowDirection.LeftToRight, new Typeface("Arial"), 17, Brushes.Black, pixelsPerDip);
                mpsTextHeader5.SetFontWeight(System.Windows.FontWeights.Bold);
                dct.DrawText(mpsTextHeader5, new Point(0, -80));

                var mpsTextHeader6 = new FormattedText("M-Powered Payment File:" + _formsParams.FileName, System.Globalization.CultureInfo.CurrentCulture,
                         FlowDirection.LeftToRight, new Typeface("Arial"), 17, Brushes.Black, pixelsPerDip);
                dct.DrawText(mpsTextHeader6, new Point(0, -40));

                var mpsTextHeader7 = new FormattedText("Payment Advice Date:" + _formsParams.AdviceDate, System.Globalization.CultureInfo.CurrentCulture,
                         FlowDirection.LeftToRight, new Typeface("Arial"), 17, Brushes.Black, pixelsPerDip);
                dct.DrawText(mpsTextHeader7, new Point(0, -20));

                var mpsTextHeader8 = new FormattedText("Payee Number:" + _formsParams.PayeeNumber, System.Globalization.CultureInfo.CurrentCulture,
                         FlowDirection.LeftToRight, new Typeface("Arial"), 17, Brushes.Black, pixelsPerDip);
                // Drawn at x 600, so the payee number shares a line height (-40) with the file
                // name on the left.
                dct.DrawText(mpsTextHeader8, new Point(600, -40));
            }
            DrawingVisual dvF = new DrawingVisual();
            newpage.Children.Add(dvF);

            // Create a container visual to hold the original page content
            ContainerVisual cvPage = new ContainerVisual();

            cvPage.Children.Add(page.Visual);
            // Scales the page content to 95% and offsets it by 2.5% of the content box on each
            // axis, which centres it. For a 780-wide box: 0.95 × 780 = 741, with 19.5 of space on
            // each side.
            cvPage.Transform = new MatrixTransform(0.95, 0, 0, 0.95, 0.025 * page.ContentBox.Width, 0.025 * page.ContentBox.Height);
            newpage.Children.Add(cvPage);

            // Now draw the header
            newpage.Children.Add(dvH);

            // Moves everything down and right by the margins (60, 340). This is why the header can
            // use negative y values and still land on the page.
            newpage.Transform = new TranslateTransform(m_Margin.Width, m_Margin.Height);

            // The full 900x1056 size is reported as the page size. The bleed and content boxes are
            // shifted to match the translate.
            return new DocumentPage(newpage, m_PageSize, Move(page.BleedBox), Move(page.ContentBox));


        }

        public override bool IsPageCountValid
        {
            get { return m_Paginator.IsPageCountValid; }
        }

        public override int PageCount
        {
            get { return m_Paginator.PageCount; }
        }

        /// <summary>
        /// Sizes here are the inner content size, not m_PageSize. A value set through this property
        /// goes straight to the wrapped paginator without the margin subtraction the constructor
        /// applies.
        /// </summary>
        public override Size PageSize
        {
            get
            {
                return m_Paginator.PageSize;
            }
            set
            {
                m_Paginator.PageSize = value;
            }
        }

        public override IDocumentPaginatorSource Source
        {
            get { return m_Paginator.Source; }
        }
    }

}
