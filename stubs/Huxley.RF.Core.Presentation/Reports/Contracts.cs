// Stand-in for the host's report contracts: the reports factory, report workspaces, their data
// view models and filter views. They sit beside the stand-ins that implement them, as .NET loads a
// class only when the WPF types of the members it implements need not be resolved across assemblies.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Documents;
using Microsoft.Windows.Controls.Ribbon;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.RF.API.Reports
{
    public interface IReportsFactory
    {
        bool IsReadOnly { get; }

        string LastErrorMessage { get; }

        IUIUser CurrentUser { get; }

        IRFCompanyDataContext CompanyDataContext { get; }

        void ShowReportSelctionWindow();

        void ShowReportSelctionWindow(bool showAsDialog);

        void ShowReportSelctionWindow(ReportGroups selectedReportGroup, bool showAsDialog, int ownerWindowHandle = 0);

        void PrepareReportSelectionUserControlForWinForms(System.Windows.Forms.IContainerControl container);

        void PrepareReportSelectionUserControlForWinForms(System.Windows.Forms.IContainerControl container, ReportGroups selectedReportGroup);

        void RunCustomReport(ICustomReport customReportPath, bool showAsDialog = false, bool runWithNodata = false);

        void RunReport(ReportTypes reportType, bool showAsDialog = false, bool runWithNodata = false);

        void RunOnlineReport(IBrowserUtility browserUtility);

        void RunReport(ReportTypes reportType, RFDataParameterCollection dataParms, bool showAsDialog = false, bool runWithNodata = false);

        bool RunReport(ReportTypes reportType, RFDataParameterCollection dataParms, out string errMsg, bool showAsDialog = false, bool runWithNodata = false);

        bool GeneratePdfReport(ReportTypes reportType, RFDataParameterCollection dataParms, string pdfFileName);

        bool GenerateExcelReport(ReportTypes reportType, RFDataParameterCollection dataParms, string excelFileName);

        DataSet GetReportTrees();

        IReportWorkspaceViewModel GetWorkspaceViewModel(ReportTypes reportType, RFDataParameterCollection dataParms);

        IReportWorkspaceViewModel GetWorkspaceViewModel(ICustomReport customReportFileInfo);

        void PrintReport(ReportTypes reportType, RFDataParameterCollection dataParms);

        void PrintCustomReport(ICustomReport customReportPath);

        IBatchResult ExecuteBatch(IRptBatch batch);

        void Clean();
    }
}

namespace VALNEVIK.Huxley.RF.API.Reports.ViewModels
{
    public interface IReportWorkspaceViewModel : IRFWorkspaceViewModel, IDisposable
    {
        ReportTypes ReportType { get; set; }

        /// <summary>
        /// The spreadsheet template the report is exported to Excel with.
        /// </summary>
        string ExcelTemplateFilename { get; set; }

        string Name { get; }

        string Description { get; }

        string CustomDescription { get; set; }

        RFDataParameterCollection DataParameters { get; }

        object DataViewModel { get; }

        IReportDataViewModel ReportDataViewModel { get; }

        int ReportDataItemCount { get; }

        event EventHandler ReportPreviewGenerationStarted;

        event EventHandler ReportPreviewGenerationCompleted;

        event EventHandler ReportGenerationStarted;

        event EventHandler<ReportGenerationCompletedEventArgs> ReportGenerationCompleted;

        void Bind();

        void CancelLoad();

        void CleanObjects();

        FixedDocument GetPrintViewDocument();

        FixedDocument GetPrintViewDocumentForExcel();

        void SaveAsXLS();

        /// <summary>
        /// Saves the report under its custom name as a custom report file.
        /// </summary>
        void Save(string fileName);

        IRFView PrepareNonTableBasedReportViewForPrinting();

        FixedDocument GetNonTableBasedReportPrintDocumentAsync(IRFView view, int dataItemIndex);
    }

    public class ReportGenerationCompletedEventArgs : EventArgs
    {
        public ReportGenerationCompletedEventArgs(int totalPageGenerated)
        {
            TotalPageGenerated = totalPageGenerated;
        }

        public int TotalPageGenerated { get; }
    }

    public interface IReportDataViewModel
    {
        ICollectionView DataCollectionView { get; }

        bool FirstRunWithNoData { get; }

        bool IsUserSortingEnabled { get; }

        IReportPreFiltersView ReportPreFiltersView { get; }

        IRibbonControl DateRangeFilterView { get; }

        IRibbonControl PrimaryFiltersRibbonView { get; }

        event EventHandler ReportRefreshStarted;

        event EventHandler ReportRefreshCompleted;

        void InitializeDateRangeFilterValues();

        RFDataParameterCollection GetDataParameters();

        void RefreshReport();
    }

    public interface IReportPreFiltersView
    {
        bool HasError { get; }

        RFDataParameterCollection GetReportParams();

        void ShowErrorMessage();
    }

    public interface IReportFilterViewLayoutDetails
    {
        int NumberFilterRows { get; }
    }

    public interface IDateRangeFilter
    {
        bool Validate();

        void ClosePopup();
    }
}

namespace VALNEVIK.Huxley.RF.API.Reports.Views
{
    public interface IReportView : IRFView
    {
        bool HasData { get; }
    }

    /// <summary>
    /// A report printed one data item at a time rather than as a table.
    /// </summary>
    public interface INonTableBasedReportView : IRFView
    {
    }
}
