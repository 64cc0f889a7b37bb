// Stand-ins for the host report library's window view model, export helpers, report utilities
// and date range filter.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Windows.Xps.Packaging;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;
using Microsoft.Windows.Controls.Ribbon;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.Reports.Documents.Export;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Reports
{
    public class ReportsRibbonWindowViewModel : RFRibbonWindowViewModel
    {
        public ReportsRibbonWindowViewModel(RFRibbonWindow window, IReportWorkspaceViewModel workspace, bool isReadOnly)
            : base(workspace)
        {
        }
    }

    public class ExportToExcelValidator
    {
        private readonly IExportManager _exportManager;

        public ExportToExcelValidator(IExportManager exportManager)
        {
            _exportManager = exportManager ?? ExportManager.Instance;
        }

        /// <summary>
        /// A report exports to Excel when it has a spreadsheet template and Excel export is on.
        /// </summary>
        public bool CanExportToExcel(IReportWorkspaceViewModel reportWorkspace)
        {
            return reportWorkspace != null && !string.IsNullOrEmpty(reportWorkspace.ExcelTemplateFilename) && _exportManager.IsExportToExcelEnabled;
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Documents.Export
{
    public interface IExportManager
    {
        bool IsExportToPdfEnabled { get; }

        bool IsExportToExcelEnabled { get; }
    }

    /// <summary>
    /// Which exports the installation allows: export to PDF and to Excel are both on.
    /// </summary>
    public class ExportManager : IExportManager
    {
        public static ExportManager Instance { get; } = new ExportManager();

        public bool IsExportToPdfEnabled => true;

        public bool IsExportToExcelEnabled => true;
    }

    public static class XpsManager
    {
        public static byte[] ConvertToXps(FixedDocument document, PrintTicket printTicket)
        {
            return ConvertToXps(document.DocumentPaginator, printTicket);
        }

        /// <summary>
        /// Writes the pages to an XPS package in memory.
        /// </summary>
        public static byte[] ConvertToXps(DocumentPaginator paginator, PrintTicket printTicket)
        {
            var file = Path.GetTempFileName();
            try
            {
                using (var package = new XpsDocument(file, FileAccess.ReadWrite))
                {
                    var writer = XpsDocument.CreateXpsDocumentWriter(package);
                    if (printTicket == null)
                    {
                        writer.Write(paginator);
                    }
                    else
                    {
                        writer.Write(paginator, printTicket);
                    }
                }

                return File.ReadAllBytes(file);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    /// <summary>
    /// Converts an XPS package to PDF, page by page, with the text of each page in place.
    /// </summary>
    public class PdfManager
    {
        private const double PointsPerPixel = 72.0 / 96.0;

        public void ConvertFromXPS(byte[] xps, string pdfFileName)
        {
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
            using (var pdf = new PdfDocument())
            using (var zip = new ZipArchive(new MemoryStream(xps), ZipArchiveMode.Read))
            {
                foreach (var entry in zip.Entries.Where(e => e.FullName.EndsWith(".fpage", StringComparison.OrdinalIgnoreCase)).OrderBy(e => PageNumber(e.FullName)))
                {
                    XElement fixedPage;
                    using (var stream = entry.Open())
                    {
                        fixedPage = XElement.Load(stream);
                    }

                    var page = pdf.AddPage();
                    page.Width = XUnit.FromPoint(Number(fixedPage, "Width") * PointsPerPixel);
                    page.Height = XUnit.FromPoint(Number(fixedPage, "Height") * PointsPerPixel);
                    using (var graphics = XGraphics.FromPdfPage(page))
                    {
                        DrawText(graphics, fixedPage, 0, 0);
                    }
                }

                pdf.Save(pdfFileName);
            }
        }

        private static void DrawText(XGraphics graphics, XElement element, double offsetX, double offsetY)
        {
            foreach (var child in element.Elements())
            {
                var x = offsetX;
                var y = offsetY;
                var transform = (string)child.Attribute("RenderTransform");
                if (transform != null)
                {
                    var matrix = transform.Split(',');
                    x += double.Parse(matrix[4], CultureInfo.InvariantCulture);
                    y += double.Parse(matrix[5], CultureInfo.InvariantCulture);
                }

                if (child.Name.LocalName == "Glyphs" && !string.IsNullOrEmpty((string)child.Attribute("UnicodeString")))
                {
                    var font = new XFont("Arial", Number(child, "FontRenderingEmSize") * PointsPerPixel);
                    graphics.DrawString((string)child.Attribute("UnicodeString"), font, XBrushes.Black,
                        (x + Number(child, "OriginX")) * PointsPerPixel, (y + Number(child, "OriginY")) * PointsPerPixel, XStringFormats.BaseLineLeft);
                }

                DrawText(graphics, child, x, y);
            }
        }

        private static double Number(XElement element, string attribute)
        {
            return double.Parse((string)element.Attribute(attribute) ?? "0", CultureInfo.InvariantCulture);
        }

        private static int PageNumber(string entryName)
        {
            int number;
            return int.TryParse(new string(Path.GetFileNameWithoutExtension(entryName).Where(char.IsDigit).ToArray()), out number) ? number : 0;
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Utils
{
    /// <summary>
    /// Logs how long a report took to show its first page, and how many pages it made.
    /// </summary>
    public class ReportPerformanceLogger
    {
        private readonly string _reportName;
        private readonly Stopwatch _stopwatch = new Stopwatch();

        public ReportPerformanceLogger(ReportTypes reportType)
        {
            _reportName = reportType.ToString();
        }

        public ReportPerformanceLogger(ICustomReport customReport)
        {
            _reportName = customReport.ReportName;
        }

        public void Start()
        {
            _stopwatch.Restart();
        }

        public void Stop(long firstPageMilliseconds, int pageCount)
        {
            _stopwatch.Stop();
            Trace.TraceInformation("Report {0}: first page {1} ms, {2} pages in {3} ms", _reportName, firstPageMilliseconds, pageCount, _stopwatch.ElapsedMilliseconds);
        }
    }

    /// <summary>
    /// The report groups of the Index to Reports a report type belongs to, by the words of its name.
    /// </summary>
    public static class ReportGroupAndReportTypeMappingUtility
    {
        private static readonly KeyValuePair<ReportGroups, string[]>[] GroupWords =
        {
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.Sales, new[] { "Sale", "Customer", "Receivable", "Invoice" }),
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.Purchases, new[] { "Purchase", "Supplier", "Payable", "Bill" }),
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.Payroll, new[] { "Payroll", "Employee", "Pay", "Super", "Entitlement" }),
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.Inventory, new[] { "Item", "Inventory", "Price", "Stock" }),
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.Card, new[] { "Card", "Contact", "Address", "Referral" }),
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.Banking, new[] { "Bank", "Deposit", "Cheque", "Check", "Reconcil" }),
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.Gst, new[] { "GST", "Gst", "Tax", "Vat" }),
            new KeyValuePair<ReportGroups, string[]>(ReportGroups.TimeBilling, new[] { "Activity", "Slip", "TimeBilling", "Productivity" })
        };

        public static IEnumerable<ReportGroups> GetReportGroups(ReportTypes reportType)
        {
            var name = reportType.ToString();
            var groups = GroupWords.Where(g => g.Value.Any(name.Contains)).Select(g => g.Key).ToList();
            return groups.Any() ? groups : new List<ReportGroups> { ReportGroups.Accounts };
        }
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Data.ViewModels.FilterViews.Base
{
    /// <summary>
    /// A report's primary filters: two date pickers over its FROMDATE and TODATE, with a line for a
    /// validation message. Once the report is bound, a valid changed date runs it again.
    /// </summary>
    public class ReportPrimaryFiltersView : UserControl, IRibbonControl, IDateRangeFilter
    {
        private readonly TextBlock _message = new TextBlock();
        private readonly DatePicker _fromDate = new DatePicker();
        private readonly DatePicker _toDate = new DatePicker();
        private readonly ReportDataViewModel _dataViewModel;

        public ReportPrimaryFiltersView(ReportDataViewModel dataViewModel)
        {
            _dataViewModel = dataViewModel;
            Content = new StackPanel { Children = { new TextBlock { Text = "From" }, _fromDate, new TextBlock { Text = "To" }, _toDate, _message } };
            // The Index seeds the dates after it takes the view, so the pickers read them when shown.
            Loaded += (s, e) =>
            {
                _fromDate.SelectedDate = GetDate("FROMDATE");
                _toDate.SelectedDate = GetDate("TODATE");
            };
            _fromDate.SelectedDateChanged += (s, e) => SetDate("FROMDATE", _fromDate.SelectedDate?.Date);
            _toDate.SelectedDateChanged += (s, e) => SetDate("TODATE", _toDate.SelectedDate?.Date.AddDays(1).AddSeconds(-1));
        }

        public string Message
        {
            get { return _message.Text; }
            set { _message.Text = value; }
        }

        public void ResetMessage()
        {
            _message.Text = string.Empty;
        }

        /// <summary>
        /// Refuses a missing date, or a from-date after the to-date, and says why.
        /// </summary>
        public bool Validate()
        {
            ResetMessage();
            var from = GetDate("FROMDATE");
            var to = GetDate("TODATE");
            if (from == null || to == null)
            {
                Message = "Enter both dates of the date range.";
            }
            else if (from > to)
            {
                Message = "The from-date must not be after the to-date.";
            }

            return string.IsNullOrEmpty(Message);
        }

        public void ClosePopup()
        {
            _fromDate.IsDropDownOpen = false;
            _toDate.IsDropDownOpen = false;
        }

        private DateTime? GetDate(string name)
        {
            object value;
            return _dataViewModel.DataParameters.TryGetValue(name, out value) && value != null ? Convert.ToDateTime(value) : (DateTime?)null;
        }

        private void SetDate(string name, DateTime? date)
        {
            if (Equals(GetDate(name), date))
            {
                return;
            }

            _dataViewModel.DataParameters[name] = date;
            if (_dataViewModel.IsBound && Validate())
            {
                _dataViewModel.RefreshReport();
            }
        }
    }
}
