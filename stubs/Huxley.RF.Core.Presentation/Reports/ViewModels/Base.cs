// Stand-in for the host report library's view-model bases. A report workspace keeps the context
// and parameters it was built with and its data view model; it shows and prints a page with the
// report's title, parameters and rows. Its data view model loads the report's rows that the
// company file holds for the date range, which its date range filter sets.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml.Linq;
using Microsoft.Windows.Controls.Ribbon;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.Reports.Models;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Documents;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Reports.Data.ViewModels.FilterViews.Base;
using VALNEVIK.Huxley.RF.Reports.Views.Base;

namespace VALNEVIK.Huxley.RF.Reports.ViewModels.Base
{
    public abstract class ReportWorkspaceViewModel : IReportWorkspaceViewModel, IPrintPageSize
    {
        private string _customName;
        private ReportView _view;
        private RFPrintView _printView;

        protected ReportWorkspaceViewModel(IRFServiceContext context, RFDataParameterCollection dataParams, ReportDataViewModel reportDataViewModel)
        {
            Context = context;
            DataParameters = dataParams;
            ReportDataViewModel = reportDataViewModel;
            reportDataViewModel.DataParameters = dataParams;
            reportDataViewModel.Workspace = this;
        }

        public IRFServiceContext Context { get; }

        public RFDataParameterCollection DataParameters { get; }

        public ReportDataViewModel ReportDataViewModel { get; }

        IReportDataViewModel IReportWorkspaceViewModel.ReportDataViewModel => ReportDataViewModel;

        public object DataViewModel => ReportDataViewModel;

        public ReportTypes ReportType { get; set; }

        public string ExcelTemplateFilename { get; set; }

        /// <summary>
        /// The report type in words: "BalanceSheetReport" reads "Balance Sheet Report".
        /// </summary>
        public string Name => Regex.Replace(ReportType.ToString(), "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ").Replace('_', ' ');

        public string Description => CustomDescription ?? string.Empty;

        /// <summary>
        /// The name a custom report was saved under; the report's own name otherwise.
        /// </summary>
        public string CustomName
        {
            get { return _customName ?? Name; }
            set { _customName = value; }
        }

        public string CustomDescription { get; set; }

        public string CompanyFileDisplayName { get; set; }

        public ViewMode ViewMode { get; private set; }

        public System.Printing.PageMediaSize PageSize { get; set; }

        public IRFView View => _view ?? (_view = new ReportView(this));

        public IRFView PrintView => _printView ?? (_printView = new RFPrintView());

        public int ReportDataItemCount => ReportDataViewModel.Rows.Count;

        public event EventHandler ReportPreviewGenerationStarted;

        public event EventHandler ReportPreviewGenerationCompleted;

        public event EventHandler ReportGenerationStarted;

        public event EventHandler<ReportGenerationCompletedEventArgs> ReportGenerationCompleted;

        /// <summary>
        /// Loads the report's data for its parameters, unless it is to open with no data.
        /// </summary>
        public void Bind()
        {
            ReportDataViewModel.FirstRunWithNoData = DataParameters.RunWithNoData;
            ReportDataViewModel.IsBound = true;
            if (!DataParameters.RunWithNoData)
            {
                ReportDataViewModel.LoadRows();
            }

        }

        public void CancelLoad()
        {
        }

        public void SetViewMode(ViewMode viewMode)
        {
            ViewMode = viewMode;
        }

        public void ShowPreview()
        {
            ShowPreview(ViewMode.PrintView);
        }

        /// <summary>
        /// Builds the print document and shows it in the print view; a report with no rows shows
        /// the no-records message.
        /// </summary>
        public void ShowPreview(ViewMode viewMode)
        {
            ReportPreviewGenerationStarted?.Invoke(this, EventArgs.Empty);
            ReportGenerationStarted?.Invoke(this, EventArgs.Empty);
            SetViewMode(viewMode);
            var document = GetPrintViewDocument();
            ((RFPrintView)PrintView).Document = document.Pages.Count > 0 ? document : GetPrintViewDocument(new[] { ReportView.NoRecordMessage });
            ReportPreviewGenerationCompleted?.Invoke(this, EventArgs.Empty);
            ReportGenerationCompleted?.Invoke(this, new ReportGenerationCompletedEventArgs(document.Pages.Count));
        }

        /// <summary>
        /// No pages when the report has no rows.
        /// </summary>
        public FixedDocument GetPrintViewDocument()
        {
            var rows = ReportDataViewModel.DataCollectionView.Cast<object>().Select(r => r.ToString()).ToList();
            return rows.Count > 0 ? GetPrintViewDocument(rows) : new FixedDocument();
        }

        /// <summary>
        /// One page: the title, the company, the parameters, then a line each.
        /// </summary>
        private FixedDocument GetPrintViewDocument(IEnumerable<string> rows)
        {
            var lines = new StackPanel { Margin = new Thickness(48) };
            lines.Children.Add(new TextBlock { Text = CustomName, FontSize = 18, FontWeight = FontWeights.Bold });
            var company = (Context as IRFCompanyDataContext)?.Context?.Company?.CompanyName;
            if (!string.IsNullOrEmpty(company))
            {
                lines.Children.Add(new TextBlock { Text = company });
            }

            foreach (var parameter in DataParameters.OrderBy(p => p.Key))
            {
                lines.Children.Add(new TextBlock { Text = parameter.Key + ": " + parameter.Value, FontSize = 10 });
            }

            foreach (var row in rows)
            {
                lines.Children.Add(new TextBlock { Text = row, Margin = new Thickness(0, 4, 0, 0) });
            }

            var document = new FixedDocument();
            RFPrintPage.AddPage(document, new RFPrintPage(lines, RFPrintPage.SizeOf(PageSize)));
            return document;
        }

        public FixedDocument GetPrintViewDocumentForExcel()
        {
            return GetPrintViewDocument();
        }

        /// <summary>
        /// Writes the rows to a spreadsheet named after the report's template in the spreadsheets
        /// folder.
        /// </summary>
        public void SaveAsXLS()
        {
            if (ReportDataViewModel.Rows.Count == 0)
            {
                throw new HuxleyDataNotFoundException("There is no data to export.");
            }

            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            var workbook = new XElement(ss + "Workbook",
                new XElement(ss + "Worksheet", new XAttribute(ss + "Name", "Report"),
                    new XElement(ss + "Table", ReportDataViewModel.Rows.Select(r =>
                        new XElement(ss + "Row", new XElement(ss + "Cell", new XElement(ss + "Data", new XAttribute(ss + "Type", "String"), r.ToString())))))));
            var fileName = Path.ChangeExtension(ExcelTemplateFilename ?? CustomName, ".xls");
            new XDocument(new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), workbook)
                .Save(Path.Combine(RFApplicationService.LocalMachineSpreadsheetsPath ?? Path.GetTempPath(), fileName));
        }

        /// <summary>
        /// A table report has no per-item view to print.
        /// </summary>
        public IRFView PrepareNonTableBasedReportViewForPrinting()
        {
            return View as INonTableBasedReportView;
        }

        public FixedDocument GetNonTableBasedReportPrintDocumentAsync(IRFView view, int dataItemIndex)
        {
            return GetPrintViewDocument();
        }

        /// <summary>
        /// Saves the report with its custom name and description as a custom report file.
        /// </summary>
        public void Save(string fileName)
        {
            new CustomReport
            {
                ReportName = CustomName,
                Description = CustomDescription,
                ReportType = (int)ReportType,
                WorkspaceType = GetType().AssemblyQualifiedName,
                ExcelTemplateFilename = ExcelTemplateFilename,
                Parameters = DataParameters.Select(p => new CustomReportParameter { Name = p.Key, Value = Convert.ToString(p.Value) }).ToList()
            }.Save(fileName);
        }

        /// <summary>
        /// Lets go of the views, so that a control which took one can keep it.
        /// </summary>
        public void CleanObjects()
        {
            _view = null;
            _printView = null;
        }

        public void Dispose()
        {
            CleanObjects();
        }
    }

    public abstract class ReportDataViewModel : IReportDataViewModel, INotifyPropertyChanged
    {
        private bool _firstRunWithNoData;
        private ICollectionView _dataCollectionView;
        private IRibbonControl _dateRangeFilterView;

        public ObservableCollection<object> Rows { get; } = new ObservableCollection<object>();

        public ICollectionView DataCollectionView => _dataCollectionView ?? (_dataCollectionView = CollectionViewSource.GetDefaultView(Rows));

        public RFDataParameterCollection DataParameters { get; set; }

        internal ReportWorkspaceViewModel Workspace { get; set; }

        /// <summary>
        /// Set once the report is bound to run; its date range then runs it again when changed.
        /// </summary>
        internal bool IsBound { get; set; }

        public bool FirstRunWithNoData
        {
            get { return _firstRunWithNoData; }
            set
            {
                _firstRunWithNoData = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(FirstRunWithNoData)));
            }
        }

        public bool IsUserSortingEnabled => Rows.Count > 1;

        public IReportPreFiltersView ReportPreFiltersView => null;

        public IRibbonControl DateRangeFilterView => _dateRangeFilterView ?? (_dateRangeFilterView = new ReportPrimaryFiltersView(this));

        public IRibbonControl PrimaryFiltersRibbonView => null;

        public Type DataModelType => typeof(ReportRow);

        /// <summary>
        /// Raised after the user sorts the report, so its print view follows the new order.
        /// </summary>
        public event EventHandler Sorting;

        public void RaiseSortingEvent(object sender)
        {
            Sorting?.Invoke(sender, EventArgs.Empty);
        }

        public event EventHandler ReportRefreshStarted;

        public event EventHandler ReportRefreshCompleted;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Starts the date range at the current financial year when none is set.
        /// </summary>
        public void InitializeDateRangeFilterValues()
        {
            if (!DataParameters.ContainsKey("FROMDATE"))
            {
                DataParameters["FROMDATE"] = RFDataViewModelFactory.CurrentFinancialYearStartDate;
                DataParameters["TODATE"] = RFDataViewModelFactory.CurrentFinancialYearStartDate.AddYears(1).AddSeconds(-1);
            }
        }

        public RFDataParameterCollection GetDataParameters()
        {
            return DataParameters;
        }

        /// <summary>
        /// Loads the data for the current parameters.
        /// </summary>
        public void RefreshReport()
        {
            ReportRefreshStarted?.Invoke(this, EventArgs.Empty);
            FirstRunWithNoData = false;
            LoadRows();
            DataCollectionView.Refresh();
            ReportRefreshCompleted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The company file's rows of this report, those with a date only within FROMDATE to TODATE.
        /// </summary>
        internal void LoadRows()
        {
            Rows.Clear();
            var from = DataParameters.ContainsKey("FROMDATE") ? Convert.ToDateTime(DataParameters["FROMDATE"]) : DateTime.MinValue;
            var to = DataParameters.ContainsKey("TODATE") ? Convert.ToDateTime(DataParameters["TODATE"]) : DateTime.MaxValue;
            var rows = (Workspace?.Context as RFCompanyDataContext)?.Execute(records => records.Root.Elements("row")
                .Where(r => (string)r.Attribute("report") == Workspace.ReportType.ToString())
                .Where(r => r.Attribute("date") == null || ((DateTime)r.Attribute("date") >= from && (DateTime)r.Attribute("date") <= to))
                .Select(r => new ReportRow { Text = r.Value })
                .ToList());
            foreach (var row in rows ?? Enumerable.Empty<ReportRow>())
            {
                Rows.Add(row);
            }
        }
    }
}
