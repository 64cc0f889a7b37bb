/*
 * Central entry point that turns a report type or custom report definition into a workspace view
 * model, then shows it in a ribbon viewer window, prints it, exports it to PDF or Excel, or prints
 * a whole batch of reports to one printer. Each of these paths gets its view model from
 * GetWorkspaceViewModel or an RFWorkspaceLoader and calls Bind. It then checks again that the
 * company data context has not been disposed, and only after that switches to print view or opens
 * a window. The company data context is the shared state: the run, print, export and batch paths
 * stop early once it is disposed, and Clean clears it. The class also builds the report selection
 * window or a WinForms-hosted selection form, and a DataSet that describes the visible report
 * tree. It also sets up the per-user report folders whose paths it records on
 * RFApplicationService.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.Presentation.API.Reporting.Reports.TimeBilling;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.Reports;
using VALNEVIK.Huxley.RF.API.Reports.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Serialization;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;
using VALNEVIK.Huxley.RF.Core.Services.AppService;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Framework.Reports.Batchs;
using VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection;
using VALNEVIK.Huxley.RF.Framework.UI;
using VALNEVIK.Huxley.RF.Framework.Windows;
using VALNEVIK.Huxley.RF.Reports.Documents.Export;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Views.Base;
using VALNEVIK.Huxley.RF.Resources.Languages;
using VALNEVIK.Huxley.RF.Resources.Utilities;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Decorators.Exceptions;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;
using VALNEVIK.Huxley.VersionIndependent.Utilities.Logging;
using DataParameterCollection = VALNEVIK.Huxley.RF.API.Core.ViewModels.RFDataParameterCollection;
using ILogger = VALNEVIK.Huxley.VersionIndependent.Utilities.Logging.ILogger;

using VALNEVIK.Huxley.RF.API.Core.Exceptions;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Reports.Utils;

namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    /// <summary>
    /// Holds one company data context and exposes report operations over it. Because it derives
    /// from DependencyObject, an instance is tied to the thread that created it, and its run and
    /// print paths open WPF windows and dialogs.
    /// </summary>
    public class ReportsFactory : DependencyObject, VALNEVIK.Huxley.RF.API.Reports.IReportsFactory, IDisposable
    {
        private readonly ILogger _logger = LogManager.GetCurrentClassLogger();
        private readonly IInvoicePaymentRedirector _invoicePaymentRedirector = new InvoicePaymentRedirector();
        /// <summary>
        /// Product profile taken from the company data context at construction; null when no
        /// context was given. The internal constructor also publishes it as
        /// RFResourcesProductInfo.Current.
        /// </summary>
        private readonly IProductProfile _localisationSession;
        private const string REPORT_FOLDER_NAME = "Reports";
        private const string CUSTOM_REPORT_FOLDER_NAME = "MyCustomReports";
        private const string SPREADSHEET_FOLDER_NAME = "Spreadsheet";

        internal const int SrcJournal_All = 6;
        internal const ActivityType ActType_All = ActivityType.All;

        /// <summary>
        /// Optional export manager; while it is null, ExportManagerInstance falls back to the
        /// ExportManager singleton.
        /// </summary>
        private IExportManager _exportManager;
        /// <summary>
        /// Initializes a new instance of the ReportsFactory class.
        /// </summary>
        /// <param name="companyDataContext"></param>
        public ReportsFactory(IRFCompanyDataContext companyDataContext, IReportWorkspaceGenerator reportWorkspaceGenerator)
        {
            // Takes the workspace generator from the caller. Unlike the internal constructor, it
            // neither initialises RFDataViewModelFactory nor sets up the per-user report folders.
            _reportWorkspaceGenerator = reportWorkspaceGenerator;
            this.CompanyDataContext = companyDataContext;
            _localisationSession = CreateLocalisationSession(companyDataContext);
        }

        /// <summary>
        /// Constructor to mimic universal call.
        /// </summary>
        /// <param name="companyDataContext"></param>
        internal ReportsFactory(IRFCompanyDataContext companyDataContext)
        {
            // Builds its own generator, then in order initialises the data view model factory,
            // publishes the product profile for resources, records the application data path and
            // creates the report folders. Both path steps dereference CompanyDataContext.Context,
            // so this constructor needs a context whose Context is set.
            _reportWorkspaceGenerator = new ReportWorkspaceGenerator();
            this.CompanyDataContext = companyDataContext;
            RFDataViewModelFactory.Initilaise(this.CompanyDataContext);
            _localisationSession = CreateLocalisationSession(companyDataContext);
            RFResourcesProductInfo.Current = _localisationSession;
            SetLocalMachineAppDataPath();
            CreateLocalMachineReportsDirectory();
        }

        /// <summary>
        /// Returns null rather than throwing for a null context, so a factory can be built without
        /// one; IsReadOnly then reports true.
        /// </summary>
        private IProductProfile CreateLocalisationSession(IRFCompanyDataContext companyDataContext)
        {
            if (companyDataContext == null)
            {
                return null; 
            }
            return companyDataContext.ProductProfile;
        }

        /// <summary>
        /// Treats a missing context or inner context as read-only. The value is passed to each
        /// ReportRibbonWindow the run paths open.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                if (CompanyDataContext == null || CompanyDataContext.Context == null)
                {
                    return true;
                }
                return CompanyDataContext.Context.IsReadOnly;
            }
        }

        /// <summary>
        /// Set by GeneratePdfReport and GenerateExcelReport when they return false for a reason
        /// other than a disposed context. It is never cleared, so it can still hold the message of
        /// an earlier call.
        /// </summary>
        public string LastErrorMessage { get; protected set; }

        /// <summary>
        /// Throws RFException instead of returning null when there is no context.
        /// </summary>
        public IUIUser CurrentUser
        {
            get
            {
                ThrowIfNoCompanyContext();

                return CompanyDataContext.Context.CurrentUser;
            }
        }

        public IRFCompanyDataContext CompanyDataContext { get; private set; }

        /// <summary>
        /// Form created by PrepareReportSelectionUserControlForWinForms; kept so that a
        /// still-loaded form is reused on later calls instead of being hosted again.
        /// </summary>
        private ReportSelectionForm ReportSelectionForm { get; set; }

        /// <summary>
        /// Company name used as the prefix of window titles. It is empty when the context has no
        /// company, which gives a title such as " - Index to Reports".
        /// </summary>
        private string CompanyFileDisplayName
        {
            get
            {
                ThrowIfNoCompanyContext();

                if (CompanyDataContext.Context.Company != null)
                {
                    return CompanyDataContext.Context.Company.CompanyName;
                }
                return string.Empty;
            }
        }

        private void SetLocalMachineAppDataPath()
        {
            // Records the current user's application data path on RFApplicationService only when
            // that directory already exists; otherwise the previous value is left unchanged.
            var applicationDataPath = CompanyDataContext.Context.GetCurrentUserApplicationDataPath(true);

            if (Directory.Exists(applicationDataPath))
            {
                RFApplicationService.LocalMachineAllUsersApplicationDataPath = applicationDataPath;
            }
        }

        private void CreateLocalMachineReportsDirectory()
        {
            // This check sits outside the try, so a missing context reaches the caller as
            // RFException instead of being logged by the catch below.
            ThrowIfNoCompanyContext();

            try
            {
                var applicationDataPath = CompanyDataContext.Context.GetCurrentUserApplicationDataPath(true);

                // Nothing is created and no path is published when the application data directory
                // is missing.
                if (Directory.Exists(applicationDataPath))
                {
                    var reportsDataPath = Path.Combine(applicationDataPath, REPORT_FOLDER_NAME);
                    // To make sure it appropriately creates inner folders even if only the leaf folders doesn't exist
                    var reportsDI = new DirectoryInfo(reportsDataPath);
                    if (!reportsDI.Exists)
                    {
                        reportsDI.Create();
                    }

                    // MyCustomReports is nested inside the Reports folder created above, so that
                    // folder must exist first.
                    var customReportsPath = Path.Combine(reportsDataPath, CUSTOM_REPORT_FOLDER_NAME);
                    var customReportsDI = new DirectoryInfo(customReportsPath);
                    if (!customReportsDI.Exists)
                    {
                        customReportsDI.Create();
                    }

                    // Unlike the two folders above, the spreadsheet folder sits under the
                    // documents path that GetSpreadsheetsFolerPath picks. When neither candidate
                    // exists, the all-users path is the one created here.
                    var spreadshetsPath = GetSpreadsheetsFolerPath();
                    var spreadsheetDI = new DirectoryInfo(spreadshetsPath);
                    if (!spreadsheetDI.Exists)
                    {
                        spreadsheetDI.Create();
                    }

                    // The three paths are published together, and only after every folder was
                    // created. A failure part way through therefore leaves the earlier published
                    // values in place.
                    RFApplicationService.LocalMachineReportsDataPath = reportsDataPath;
                    RFApplicationService.LocalMachineCustomReportsPath = customReportsPath;
                    RFApplicationService.LocalMachineSpreadsheetsPath = spreadshetsPath;
                }
            }
            catch (IOException ioe)
            {
                //Might not have sufficient authority to create the directory
                RFLogger.LogError("Failed to Create Local Machine Reports Directory", ioe);
            }
            catch (UnauthorizedAccessException uae)
            {
                RFLogger.LogError("Failed to Create Local Machine Reports Directory", uae);
            }
            catch (RFException rfex)
            {
                // An RFException raised inside the try is logged and swallowed like the IO
                // failures, so construction carries on without the folders.
                RFLogger.LogError(rfex);
            }
        }

        // scan spreadsheet directory from Local machine inside document folder
        private string GetSpreadsheetsFolerPath()
        {
            // Returns the current user's versioned documents path plus Reports\Spreadsheet when
            // that folder exists. Otherwise it returns the all-users equivalent without checking
            // that it exists.
            string spreadsheetPath = Path.Combine(CompanyDataContext.Context.GetVersionedCurrentUserDocumentsPath(false), REPORT_FOLDER_NAME,
                SPREADSHEET_FOLDER_NAME);

            if (!Directory.Exists(spreadsheetPath))
            {
                // scan spreadsheet directory from All User documents folder
                return Path.Combine(CompanyDataContext.Context.GetVersionedAllUsersDocumentsPath(false), REPORT_FOLDER_NAME,
                    SPREADSHEET_FOLDER_NAME);
            }
            return spreadsheetPath;
        }

        /// <summary>
        /// Guard used by CurrentUser, CompanyFileDisplayName and the folder setup; throws
        /// RFException when either the context or its inner Context is null.
        /// </summary>
        private void ThrowIfNoCompanyContext()
        {
            if (CompanyDataContext == null || CompanyDataContext.Context == null)
            {
                throw new RFException("Company context is not provided.");
            }
        }

        /// <summary>
        /// Opens the selection window modeless, with no group preselected.
        /// </summary>
        public void ShowReportSelctionWindow()
        {
            ShowReportSelctionWindow(false);
        }

        public void ShowReportSelctionWindow(bool showAsDialog)
        {
            ShowReportSelctionWindow(ReportGroups.Undefined, showAsDialog);
        }

        /// <summary>
        /// Keeps a single selection window. A loaded window is restored from minimised, retitled
        /// and activated; otherwise a new one is created. Any exception is logged and not rethrown,
        /// so callers get no signal of failure.
        /// </summary>
        public void ShowReportSelctionWindow(ReportGroups selectedReportGroup, bool showAsDialog, int ownerWindowHandle = 0)
        {
            try
            {
                // Null when no selection window is registered, or when a registered one was no
                // longer loaded and has just been unregistered.
                var reportSelectionWindow = CheckOpenedIndexToReportWindows();
                if (reportSelectionWindow != null && reportSelectionWindow.IsLoaded)
                {
                    if (reportSelectionWindow.WindowState == WindowState.Minimized)
                    {
                        reportSelectionWindow.WindowState = WindowState.Normal;
                    }

                    reportSelectionWindow.SetRibbonTitle(string.Format("{0} - Index to Reports", CompanyFileDisplayName));
                    reportSelectionWindow.ShowSelectionWindow(selectedReportGroup, showAsDialog, ownerWindowHandle);
                    reportSelectionWindow.Activate();
                }
                else
                {
                    reportSelectionWindow = new ReportSelectionWindow(this);
                    if (!showAsDialog)
                    {
                        // Modeless windows need keyboard interop so that a WPF window opened from
                        // a WinForms host receives keyboard input. A dialog runs its own message
                        // loop and skips this.
                        ElementHost.EnableModelessKeyboardInterop(reportSelectionWindow);
                    }
                    reportSelectionWindow.SetRibbonTitle(string.Format("{0} - Index to Reports", CompanyFileDisplayName));
                    reportSelectionWindow.ShowSelectionWindow(selectedReportGroup, showAsDialog, ownerWindowHandle);
                }

            }
            catch (Exception ex)
            {
                RFLogger.LogError(ex);
            }
        }

        public void PrepareReportSelectionUserControlForWinForms(System.Windows.Forms.IContainerControl container)
        {
            PrepareReportSelectionUserControlForWinForms(container, ReportGroups.Undefined);
        }

        public void PrepareReportSelectionUserControlForWinForms(System.Windows.Forms.IContainerControl container, ReportGroups selectedReportGroup)
        {
            // A new form is built only when none exists or the previous one is no longer loaded.
            // Otherwise the existing form is reused and only its tab changes.
            if (this.ReportSelectionForm == null || this.ReportSelectionForm.IsLoaded == false)
            {
                this.ReportSelectionForm = new ReportSelectionForm(this);
                // Only a ContainerControl receives the form: it is sized to the form's WPF size
                // rounded to whole numbers and filled by an ElementHost. For any other
                // IContainerControl the form is created but not placed anywhere.
                var containerControl = container as System.Windows.Forms.ContainerControl;
                if (containerControl != null)
                {
                    containerControl.Width = Convert.ToInt32(this.ReportSelectionForm.Width);
                    containerControl.Height = Convert.ToInt32(this.ReportSelectionForm.Height);
                    var wfHosting = new ElementHost {Child = this.ReportSelectionForm, Dock = System.Windows.Forms.DockStyle.Fill};
                    containerControl.Controls.Add(wfHosting);
                }
            }
            // Runs on every call, reuse included, so the requested group tab is selected each
            // time.
            this.ReportSelectionForm.ActivateReportGroupTab(selectedReportGroup);
        }

        /// <summary>
        /// Shows a progress window only for modeless runs; failures are logged and swallowed.
        /// </summary>
        public void RunCustomReport(ICustomReport customReportPath, bool showAsDialog = false, bool runWithNodata = false)
        {
            try
            {
                InvokeReportAction(() => RunCustomReportAsync(customReportPath,  showAsDialog, runWithNodata), !showAsDialog);
                
            }
            catch (Exception e)
            {
                RFLogger.LogError("Failed to run custom report", e);
            }
        }

        /// <summary>
        /// Delegates with null parameters, which RunReportAysnc replaces with an empty collection.
        /// </summary>
        public void RunReport(ReportTypes reportType, bool showAsDialog = false, bool runWithNodata = false)
        {
            try
            {
                RunReport(reportType, null, showAsDialog, runWithNodata);
            }
            catch (Exception ex)
            {
                RFLogger.LogError("Failed to run report.", ex);
            }
        }

        /// <summary>
        /// Reads the licence and compliance region from the application's active company file
        /// rather than from CompanyDataContext. It then hands the data file GUID, the serial
        /// number, the fixed section "reports" and the region to the redirector.
        /// </summary>
        public void RunOnlineReport(IBrowserUtility browserUtility)
        {
            var licence = RFApplicationService.UIViewPresenter.ActiveCompanyFile.Licence;
            var datafileGuid = licence.DataFileGuid.ToString();
            var serialNumber = licence.SerialNumber;
            var regionCode = RFApplicationService.UIViewPresenter.ActiveCompanyFile.ProductProfile.ComplianceRegion.ToString();

            _invoicePaymentRedirector.Redirect(browserUtility, datafileGuid, serialNumber, "reports", regionCode);
        }

        /// <summary>
        /// Discards both the error message and the success flag of the main overload.
        /// </summary>
        public void RunReport(ReportTypes reportType, RFDataParameterCollection dataParms, bool showAsDialog = false, bool runWithNodata = false)
        {
            string errMsg;
            RunReport(reportType, dataParms, out errMsg, showAsDialog, runWithNodata);
        }

        /// <summary>
        /// Runs reports
        /// </summary>
        /// <param name="reportType"></param>
        /// <param name="dataParms"></param>
        /// <param name="errMsg"></param>
        /// <param name="showAsDialog"></param>
        /// <param name="runWithNodata"></param>
        /// <returns>Whether run is successful or not</returns>
        public bool RunReport(ReportTypes reportType, RFDataParameterCollection dataParms,
            out string errMsg, bool showAsDialog = false, bool runWithNodata = false)
        {
            // errMsg stays null on success, on RFException and on decorator aborts; only other
            // exceptions fill it, with the innermost exception's message.
            errMsg = null;
            try
            {
                // With showAsDialog false, the run is wrapped in a progress window. True means
                // only that no exception escaped: RunReportAysnc also returns silently when the
                // context is disposed or no view model is produced.
                InvokeReportAction(() => RunReportAysnc(reportType, dataParms, showAsDialog, runWithNodata), !showAsDialog);
            }
            catch (RFException rft)
            {
                // RFException is only logged, with no message box.
                RFLogger.LogError(rft);
                return false;
            }
            catch (Exception ex)
            {
                // Decorator aborts are only logged, with no message box and errMsg left null. When
                // the abort is the exception itself and has no inner exception, it is logged.
                if (ex is DecoratorAbortException || ex.InnerException is DecoratorAbortException)
                {
                    RFLogger.LogError(ex.InnerException ?? ex);
                }
                else
                {
                    // This is the only branch that sets errMsg and shows the user an error box.
                    errMsg = ex.GetInnermostException().Message;
                    RFLogger.LogError("Failed to run  report.", ex);
                    MessageBoxAlert.ShowErrorMessage(ex, true);
                }
                return false;
            }
            return true;
        }

        public bool GeneratePdfReport(ReportTypes reportType, DataParameterCollection dataParms, string pdfFileName)
        {
            // A disposed context returns false without setting LastErrorMessage; a null context is
            // not rejected here.
            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
            {
                return false;
            }

            if (ExportManagerInstance.IsExportToPdfEnabled == false)
            {
                LastErrorMessage = "PDF generation is not enabled.";
                return false;
            }

            if (dataParms == null)
            {
                dataParms = new RFDataParameterCollection();
            }

            // The view model is disposed when the using block ends, including on each early return
            // inside it.
            using (var reportWorkspaceViewModel = GetWorkspaceViewModel(reportType, dataParms))
            {
                if (reportWorkspaceViewModel == null)
                {
                    LastErrorMessage = "Failed at report loading.";
                    return false;
                }

                // Bind loads the report data. The disposed check is repeated after it, so a
                // context disposed during loading cancels before any rendering.
                reportWorkspaceViewModel.Bind();
                if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
                {
                    reportWorkspaceViewModel.CancelLoad();
                    return false;
                }

                reportWorkspaceViewModel.SetViewMode(ViewMode.PrintView);

                // The print-view document is rendered and converted in memory to XPS bytes, which
                // are then written as a PDF to pdfFileName. PrintPreviewHelper stays in scope for
                // the whole conversion.
                var fixedDocument = reportWorkspaceViewModel.GetPrintViewDocument();

                using (new PrintPreviewHelper(fixedDocument))
                {
                    //Check for no data to export
                    if (fixedDocument.Pages.Count == 0)
                    {
                        // Zero pages means no data, so the view's no-record text becomes
                        // LastErrorMessage. The cast expects the view to be a ReportView.
                        var reportView = (ReportView)reportWorkspaceViewModel.View;
                        LastErrorMessage = reportView.NoRecordMessageText;
                        return false;
                    }
                    if (fixedDocument.Pages.Count > 0)
                    {
                        //convert FixedDocument to xps
                        byte[] xps = XpsManager.ConvertToXps(fixedDocument, null);

                        var pdfManager = new PdfManager();
                        //convert xps to pdf
                        pdfManager.ConvertFromXPS(xps, pdfFileName);
                    }

                }
            }

            return true;
        }

        /// <summary>
        /// Setting null makes the getter fall back to ExportManager.Instance again.
        /// </summary>
        public IExportManager ExportManagerInstance
        {
            get { return _exportManager ?? ExportManager.Instance; }
            set { _exportManager = value; }
        }

        public bool GenerateExcelReport(ReportTypes reportType, DataParameterCollection dataParms, string excelFileName)
        {
            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
            {
                return false;
            }
            if (ExportManagerInstance.IsExportToExcelEnabled == false)
            {
                LastErrorMessage = "Excel generation is not enabled.";
                return false;
            }

            if (dataParms == null)
            {
                dataParms = new RFDataParameterCollection();
            }

            // One stopwatch measures three phases by subtraction. Say Bind ends at 1200 ms, the
            // Excel print-view document is ready at 3500 ms and the total is 6100 ms. The phases
            // are then 1200, 2300 and 2600 ms, and integer division by 1000 reports 6, 1, 2 and 2
            // seconds.
            var stopWatch = Stopwatch.StartNew();
            long getDataElapsedTime = 0, renderElapsedTime = 0, excelElapsedTime = 0;
            using (var reportWorkspaceViewModel = GetWorkspaceViewModel(reportType, dataParms))
            {
                if (reportWorkspaceViewModel == null)
                {
                    LastErrorMessage = "Failed at report loading.";
                    return false;
                }

                reportWorkspaceViewModel.Bind(); 

                getDataElapsedTime = stopWatch.ElapsedMilliseconds;

                if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
                {
                    reportWorkspaceViewModel.CancelLoad();
                    return false;
                }

                reportWorkspaceViewModel.SetViewMode(ViewMode.PrintView);

                using (new PrintPreviewHelper(reportWorkspaceViewModel.GetPrintViewDocumentForExcel()))
                {
                    renderElapsedTime = stopWatch.ElapsedMilliseconds - getDataElapsedTime;

                    // SaveAsXLS runs while PrintPreviewHelper is still in scope, and its time
                    // counts as the export phase.
                    reportWorkspaceViewModel.SaveAsXLS();
                }
            }

            stopWatch.Stop();
            excelElapsedTime = stopWatch.ElapsedMilliseconds - getDataElapsedTime - renderElapsedTime;
            var message = string.Format("Excel Generation Time--- Report: {4}, " +
                               "Total time: {0}, " +
                               "Getting Data: {1}, " +
                               "Report Render: {2}, " +
                               "ExportToExcel: {3}"
                , stopWatch.ElapsedMilliseconds/1000
                , getDataElapsedTime/1000
                , renderElapsedTime/1000
                , excelElapsedTime/1000,
                reportType);
            // ShowMessageBox always returns false, so the timing message goes to the log.
            if (ShowMessageBox)
            {
                MessageBoxAlert.Show(MessageBoxAlertType.Information, message, RFStrings.Information);
            }
            else
            {
                _logger.Information(message);
            }

            return true;
        }

        public bool ShowMessageBox
        { 
            get { return false;}
        }
        private IReportWorkspaceGenerator _reportWorkspaceGenerator;
        /// <summary>
        /// For Testing only.
        /// </summary>
        internal IReportWorkspaceGenerator ReportWorkspaceGenerator
        {
            get { return _reportWorkspaceGenerator; }
            set { _reportWorkspaceGenerator = value; }
        }

        /// <summary>
        /// Builds a three-level DataSet of ReportGroup, ReportSubGroup and ReportType tables. It
        /// creates a ReportSelectionForm and reads which tabs, expanders and radio buttons are
        /// enabled and visible, so the tree matches what that form shows for the current context.
        /// </summary>
        public DataSet GetReportTrees()
        {
            var reportTreesDs = new DataSet();
            var reportGroupsDt = new DataTable("ReportGroup"); //parent Table
            var column = new DataColumn("Id",typeof(ReportGroups)) {Unique = true, AllowDBNull = false};
            reportGroupsDt.Columns.Add(column);
            reportGroupsDt.PrimaryKey = new[] {column};
            column = new DataColumn("Index", typeof(int)) {AllowDBNull = false};
            reportGroupsDt.Columns.Add(column);
            column = new DataColumn("Name", typeof(string)) { AllowDBNull = false, MaxLength=256};
            reportGroupsDt.Columns.Add(column);

            var reportSubGroupsDt = new DataTable("ReportSubGroup"); //child Table
            column = new DataColumn("Id", typeof(int)) {Unique = true, AllowDBNull = false};
            reportSubGroupsDt.Columns.Add(column);
            reportSubGroupsDt.PrimaryKey = new[] { column };
            column = new DataColumn("GrpId", typeof(ReportGroups)) { AllowDBNull = false };
            reportSubGroupsDt.Columns.Add(column);
            column = new DataColumn("Index", typeof(int)) { AllowDBNull = false };
            reportSubGroupsDt.Columns.Add(column);
            column = new DataColumn("Name", typeof(string)) { AllowDBNull = false, MaxLength = 256 };
            reportSubGroupsDt.Columns.Add(column);

            var reportTypesDt = new DataTable("ReportType"); //grandchild Table
            column = new DataColumn("ReportType", typeof(ReportTypes)) {AllowDBNull = false};
            reportTypesDt.Columns.Add(column);
            column = new DataColumn("SubGrpId", typeof(int)) { AllowDBNull = false };
            reportTypesDt.Columns.Add(column);
            column = new DataColumn("Index", typeof(int)) { AllowDBNull = false };
            reportTypesDt.Columns.Add(column);
            // ReportType's key is the pair (SubGrpId, Index): a report type may appear in several
            // subgroups, but an index must not repeat within one subgroup.
            reportTypesDt.PrimaryKey = new[] {reportTypesDt.Columns["SubGrpId"], column};
            column = new DataColumn("Name", typeof(string)) { AllowDBNull = false, MaxLength = 256 };
            reportTypesDt.Columns.Add(column);

            // Adding the relations below also adds foreign key constraints, so each parent row
            // must exist before its children. The loop therefore adds a group row before its
            // subgroups, and a subgroup row before its report types.
            reportTreesDs.Tables.Add(reportGroupsDt);
            reportTreesDs.Tables.Add(reportSubGroupsDt);
            reportTreesDs.Tables.Add(reportTypesDt);
            // Define Table Relationship
            reportTreesDs.Relations.Add(reportGroupsDt.Columns["Id"], reportSubGroupsDt.Columns["GrpId"]);
            reportTreesDs.Relations.Add(reportSubGroupsDt.Columns["Id"], reportTypesDt.Columns["SubGrpId"]);


            var reportGroupTypes = Enum.GetValues(typeof(ReportGroups));

            var tabForm = new ReportSelectionForm(this);
            // rsgIndex becomes the subgroup Id and the ReportType SubGrpId. It counts every
            // expander of every visible group, hidden ones included, so Ids can skip. For example,
            // a first group whose expanders are visible, hidden, visible yields subgroup rows 0
            // and 2, and the next group's first expander gets Id 3.
            var rsgIndex = -1; 
            foreach (ReportGroups reportGroupType in reportGroupTypes)
            {
                // After activation the group's tab is read back as the control's selected item. A
                // group whose tab is disabled or not visible contributes no rows at all.
                tabForm.ActivateReportGroupTab(reportGroupType);
                var rgTabItem = (TabItem)tabForm.tabCtlReportGroupSelection.SelectedItem;
                if (rgTabItem != null && rgTabItem.IsEnabled && rgTabItem.Visibility == Visibility.Visible)
                {
                    var rgIdx = tabForm.tabCtlReportGroupSelection.Items.IndexOf(rgTabItem);
                    var name = DeformatAccessKey(rgTabItem.Header.ToString());
                    // Fill ReportGroup DataTable
                    reportGroupsDt.Rows.Add(reportGroupType, /*groupIndex*/rgIdx, name);

                    // Get the Reports Group DataTemplate
                    var rsGroupExpanders = rgTabItem.GetChildrenByType<Expander>();
                    var rsgIdx = -1; //ReportSubGroup Index  -1 will always default to -1+1=0, Every Report Group will have an Index starting from 0.
                    foreach (var rsgExpander in rsGroupExpanders)
                    {
                        rsgIndex++; // This index is unique throughtout the whole hierarchy. Number of levels don't matter.
                        rsgIdx++; //This index is unique in its scope
                        // rsgIdx also counts hidden expanders, so visible subgroups keep their
                        // position within the group, for example Index 0 and 2 in the case above.
                        if (rsgExpander.IsEnabled && rsgExpander.Visibility == Visibility.Visible)
                        {
                            name = DeformatAccessKey(rsgExpander.Header.ToString());
                            // Fill ReportSubGroup DataTable
                            reportSubGroupsDt.Rows.Add(rsgIndex, reportGroupType, rsgIdx, name);

                            // Unlike the subgroup counters, rbIdx only advances for enabled
                            // visible buttons, so report indexes within a subgroup run from 0
                            // without gaps.
                            var rbIdx = -1;
                            foreach (var rbReportType in rsgExpander.GetChildrenByType<ReportSelectionRadioButton>())
                            {
                                if (rbReportType.IsEnabled && rbReportType.Visibility == Visibility.Visible)
                                {
                                    rbIdx++;
                                    name = DeformatAccessKey(rbReportType.Content.ToString());
                                    // Fill ReportType DataTable
                                    reportTypesDt.Rows.Add(rbReportType.ReportType, rsgIndex, rbIdx, name);
                                }
                            }
                        }
                    }

                }
            }


            return reportTreesDs;
        }

        /// <summary>
        /// Finds the first registered ReportSelectionWindow. A window that is registered but no
        /// longer loaded is unregistered and null is returned, so the caller creates a fresh one.
        /// </summary>
        private static ReportSelectionWindow CheckOpenedIndexToReportWindows()
        {
            //check if there is an existing window open, should only have one opened window.
            var result = RFApplicationService.ApplicationWindows.FirstOrDefault(f => f is ReportSelectionWindow) as ReportSelectionWindow;
            if (result != null && result.IsLoaded == false)
            {
                //we have found an unregistered window, remove it to make sure the following window is the only report selection window
                RFApplicationService.UnRegisterWindow(result);
                return null;
            }

            return result;
        }

        /// <summary>
        /// Runs the action synchronously on the calling thread. When a progress window is
        /// requested, its helper is disposed whether the action returns or throws; exceptions pass
        /// through to the caller.
        /// </summary>
        private static void InvokeReportAction(Action action, bool progressWindowRequired = true)
        {
            if (progressWindowRequired)
            {
                using (new ProgressWindowHelper())
                {
                    action.Invoke();
                }
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Loads a custom report definition by name, binds it, shows it in a ribbon viewer and
        /// refreshes its data unless runWithNodata is true. It returns without a window when the
        /// context is disposed, the name is unknown or the loader yields no report workspace.
        /// </summary>
        private void RunCustomReportAsync(ICustomReport customReportPath, bool showAsDialog, bool runWithNodata)
        {
            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
            {
                return;
            }

            // A busy cursor is shown only for modeless runs.
            using (new AutoCursorManager(!showAsDialog))
            {
                // Only the report name of customReportPath is used for the lookup.
                var customReportFileInfo = RFDataViewModelFactory.GetCustomReportByName(customReportPath.ReportName);

                if (customReportFileInfo == null)
                {
                    return;
                }

                var pLogger = new ReportPerformanceLogger(customReportPath);
                pLogger.Start();
                var previewStartedStopWatch = new Stopwatch();
                previewStartedStopWatch.Start();

                var loader = new RFWorkspaceLoader(CompanyDataContext);
                loader.LoadReport(customReportFileInfo, true);
                var wsViewModel = loader.WorkspaceViewModel as IReportWorkspaceViewModel;

                if (wsViewModel == null)
                {
                    return;
                }

                long timeTakenForFirstPageToLoad = 0;
                // The first-page time runs from just before loading until ReportGenerationStarted
                // fires. If generation never starts, it is still 0 when passed to the performance
                // logger on completion.
                wsViewModel.ReportGenerationStarted += (s, e) =>
                {
                    previewStartedStopWatch.Stop();
                    timeTakenForFirstPageToLoad = previewStartedStopWatch.ElapsedMilliseconds;
                };

                wsViewModel.ReportGenerationCompleted += (s, e) =>
                {
                    pLogger.Stop(timeTakenForFirstPageToLoad, e.TotalPageGenerated);
                    if (previewStartedStopWatch.IsRunning)
                    {
                        previewStartedStopWatch.Stop();
                    }
                };

                // RunWithNoData is forced on for the first Bind whatever the argument says; the
                // argument only decides whether RefreshReport runs after the viewer is shown.
                wsViewModel.DataParameters.RunWithNoData = true;
                wsViewModel.Bind();

                if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
                {
                    wsViewModel.CancelLoad();
                    return;
                }


                var viewer = new ReportRibbonWindow(IsReadOnly);
                viewer.SetRibbonTitle(string.Format("{0} - {1} report", CompanyFileDisplayName, wsViewModel.CustomName));
                // Keyboard interop is enabled here even when showing as a dialog, unlike in the
                // selection window path.
                ElementHost.EnableModelessKeyboardInterop(viewer);
                viewer.Show(wsViewModel, showAsDialog);

                if (runWithNodata)
                {
                    return;
                }

                // A refresh happens only when the data view model implements IReportDataViewModel.
                var rptDataModel = wsViewModel.DataViewModel as IReportDataViewModel;
                if (rptDataModel != null)
                {
                    rptDataModel.RefreshReport();
                }
            }
        }



        /// <summary>
        /// Follows the custom report path, but the view model comes from GetWorkspaceViewModel and
        /// runWithNodata goes straight to the bind, with no refresh afterwards. The view model is
        /// handed to the viewer and not disposed here.
        /// </summary>
        private void RunReportAysnc(ReportTypes reportType, RFDataParameterCollection dataParms,
            bool showAsDialog, bool runWithNodata)
        {
            if (dataParms == null)
            {
                dataParms = new RFDataParameterCollection();
            }
            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
            {
                return;
            }

            var pLogger = new ReportPerformanceLogger(reportType);
            pLogger.Start();
            // Started before GetWorkspaceViewModel, so the first-page time includes building and
            // binding the workspace.
            var previewStartedStopWatch = new Stopwatch();
            previewStartedStopWatch.Start();

            var wsViewModel = GetWorkspaceViewModel(reportType, dataParms);
            if (wsViewModel == null)
            {
                return;
            }

            long timeTakenForFirstPageToLoad = 0;
            wsViewModel.ReportGenerationStarted += (s, e) =>
            {
                previewStartedStopWatch.Stop();
                timeTakenForFirstPageToLoad = previewStartedStopWatch.ElapsedMilliseconds;
            };
            wsViewModel.ReportGenerationCompleted += (s, e) =>
            {
                pLogger.Stop(timeTakenForFirstPageToLoad, e.TotalPageGenerated);
                if (previewStartedStopWatch.IsRunning)
                {
                    previewStartedStopWatch.Stop();
                }
            };

            wsViewModel.DataParameters.RunWithNoData = runWithNodata;
            wsViewModel.Bind();



            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
            {
                wsViewModel.CancelLoad();
                return;
            }

            var viewer = new ReportRibbonWindow(IsReadOnly);
            viewer.SetRibbonTitle(string.Format("{0} - {1} report", CompanyFileDisplayName, wsViewModel.CustomName));
            ElementHost.EnableModelessKeyboardInterop(viewer);
            viewer.Show(wsViewModel, showAsDialog);
        }

        /// <summary>
        /// Replaces null parameters with an empty collection, and builds a period manipulator only
        /// when the batch flag is on and a batch period is set. It then delegates to the current
        /// ReportWorkspaceGenerator, which the internal property can replace.
        /// </summary>
        public IReportWorkspaceViewModel GetWorkspaceViewModel(ReportTypes reportType, RFDataParameterCollection dataParms)
        {
            if (dataParms == null)
            {
                dataParms = new RFDataParameterCollection();
            }

            DataParamManipulator manipulator = null;
            var runWithBatch = dataParms.IsReportBatchFlagOn;
            if (runWithBatch)
            {
                if (dataParms.ReportBatchParameterPeriod != null)
                {
                    manipulator = new DataParamManipulator(dataParms.ReportBatchParameterPeriod.Value);
                }
            }

            DateUtility.NowForClient();
            return this.ReportWorkspaceGenerator.GetReportWorkspaceViewModel(CompanyDataContext, reportType, dataParms, runWithBatch, manipulator);
        }

        /// <summary>
        /// Loads only the report definition; no Bind is done here. Returns null for a null
        /// argument.
        /// </summary>
        public IReportWorkspaceViewModel GetWorkspaceViewModel(ICustomReport customReportFileInfo)
        {
            if (customReportFileInfo != null)
            {
                var loader = new RFWorkspaceLoader(CompanyDataContext);
                loader.LoadReportDefinitionOnly(customReportFileInfo);

                return loader.WorkspaceViewModel as IReportWorkspaceViewModel;
            }
            return null;
        }

        /// <summary>
        /// Sets or overwrites the key; a null dictionary is ignored rather than throwing.
        /// </summary>
        internal static void SetDataParameter(IDictionary<string, object> dataParms, string key, object value)
        {
            if (dataParms == null)
            {
                return;
            }
            dataParms[key] = value;
        }

        /// <summary>
        /// Removes every underscore, so an access-key label such as "_Sales" becomes "Sales". A
        /// doubled "__" is removed as well.
        /// </summary>
        private static string DeformatAccessKey(string text)
        {
            return text.Replace("_", "");
        }


        /// <summary>
        /// Always shows a progress window. Failures are logged and the innermost exception message
        /// is shown in an error box.
        /// </summary>
        public void PrintReport(ReportTypes reportType, RFDataParameterCollection dataParms)
        {
            try
            {
                InvokeReportAction(() => PrintReportAsync(reportType, dataParms));
            }
            catch (Exception ex)
            {
                RFLogger.LogError("Failed to print report.", ex);
                MessageBoxAlert.Show(MessageBoxAlertType.Error, ex.GetInnermostException().Message, RFStrings.Error);
            }
        }

        /// <summary>
        /// Failures are only logged, with no message box, unlike PrintReport.
        /// </summary>
        public void PrintCustomReport(ICustomReport customReportPath)
        {
            try
            {
                InvokeReportAction(() => PrintCustomReportAsync(customReportPath));
            }
            catch (Exception ex)
            {
                RFLogger.LogError("Failed  to print custom report.", ex);
            }
        }

        /// <summary>
        /// Asks for a printer once, then prints each batch line to it in Order, then Name, order.
        /// Each line is its own print job, named after the batch or "Report Batch". Returns null
        /// when the context is disposed before or during the run, or when the print dialog is
        /// cancelled; after a full loop, Items holds one entry per line.
        /// </summary>
        public IBatchResult ExecuteBatch(IRptBatch batch)
        {
            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
            {
                return null;
            }

            IBatchResult batchResult = new BatchResult();
            var printDialog = new PrintDialog();
            if (printDialog.ShowDialog() != true)
            {
                return null;
            }

            try
            {
                var lines = batch.BatchLines.OrderBy(i => i.Order).ThenBy(i => i.Name);
                // Every line starts from a clone of this template, so parameter changes made while
                // one report loads do not carry into the next line.
                var batchParmsTemplate = new RFDataParameterCollection
                {
                    ReportBatchParameterPeriod = batch.Period
                };
                var results = new List<BatchItemResult>();

                foreach (var line in lines)
                {
                    // create backup of template parameters
                    var batchParms = (RFDataParameterCollection)batchParmsTemplate.Clone();
                    var itemresult = new BatchItemResult(line) { StartTime = DateUtility.NowForClient() };
                    IReportWorkspaceViewModel workspaceViewModel = null;
                    try
                    {
                        string errMsg = null;
                        bool isSuccessful;

                        workspaceViewModel = GetWorkspaceViewModel(line.ReportType, batchParms);
                        isSuccessful = workspaceViewModel != null;
                        if (!isSuccessful)
                        {
                            errMsg = "GetWorkspaceViewModel() returns null.";
                        }
                        else
                        {
                            workspaceViewModel.Bind();

                            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
                            {
                                workspaceViewModel.CancelLoad();
                                // Returning here drops the results gathered so far; the finally
                                // block below still disposes the current view model.
                                return null;
                            }

                            var dataViewModel = workspaceViewModel.ReportDataViewModel;

                            // An empty data view is recorded as a failed item. A null data view
                            // model is not treated as empty and goes on to printing.
                            if (dataViewModel != null && dataViewModel.DataCollectionView.IsEmpty)
                            {
                                isSuccessful = false;
                                errMsg = "No data.";
                            }

                            if (isSuccessful)
                            {
                                workspaceViewModel.SetViewMode(ViewMode.PrintView);
                                if (workspaceViewModel.View is INonTableBasedReportView)
                                {
                                    // Non-table views print one document per data item: a
                                    // ReportDataItemCount of 3 sends jobs for items 0, 1 and 2. If
                                    // preparing the view returns null, nothing is printed, yet the
                                    // item still counts as successful.
                                    var view = workspaceViewModel.PrepareNonTableBasedReportViewForPrinting();
                                    if (view != null)
                                    {
                                        for (int i = 0; i < workspaceViewModel.ReportDataItemCount; i++)
                                        {
                                            var fixedDocumentRecord = workspaceViewModel.GetNonTableBasedReportPrintDocumentAsync(view, i);
                                            using (new PrintPreviewHelper(fixedDocumentRecord))
                                            {
                                                printDialog.PrintDocument(
                                                    fixedDocumentRecord.DocumentPaginator,
                                                    batch.Name ?? "Report Batch");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    var fixedDocumentDataPage = workspaceViewModel.GetPrintViewDocument();
                                    using (new PrintPreviewHelper(fixedDocumentDataPage))
                                    {
                                        printDialog.PrintDocument(
                                            fixedDocumentDataPage.DocumentPaginator,
                                            batch.Name ?? "Report Batch");
                                    }

                                }
                            }
                        }

                        itemresult.Succeed = isSuccessful;

                        if (!isSuccessful)
                        {
                            itemresult.ErrorMessage = errMsg;
                        }
                    }
                    catch (Exception e)
                    {
                        itemresult.Succeed = false;
                        itemresult.ErrorMessage = e.GetInnermostException().Message;
                    }
                    finally
                    {
                        // End time and disposal run for each line, whether it succeeded, failed or
                        // threw.
                        itemresult.EndTime = DateUtility.NowForClient();
                        workspaceViewModel?.Dispose();
                    }
                    results.Add(itemresult);
                }

                batchResult.Items = results;
            }
            catch (Exception ex)
            {
                // A failure outside the per-line handling is logged and shown, and the returned
                // result then has no Items assigned.
                RFLogger.LogError("Failed to execute batch.", ex);
                MessageBoxAlert.ShowErrorMessage(ex, true);
            }

            return batchResult;
        }

        /// <summary>
        /// Fills in empty parameters, builds the workspace and passes it to the shared print
        /// routine under a busy cursor. A null workspace is passed on and ignored there.
        /// </summary>
        private void PrintReportAsync(ReportTypes reportType, RFDataParameterCollection dataParms)
        {
            using (new AutoCursorManager(true))
            {
                if (dataParms == null)
                {
                    dataParms = new RFDataParameterCollection();
                }

                var wsViewModel = GetWorkspaceViewModel(reportType, dataParms);

                PrintReport(wsViewModel);
            }
        }

        /// <summary>
        /// Loads the custom report with the second argument false, and prints it only when the
        /// loader produced a report workspace.
        /// </summary>
        private void PrintCustomReportAsync(ICustomReport customReportPath)
        {
            using (new AutoCursorManager(true))
            {
                var loader = new RFWorkspaceLoader(CompanyDataContext);

                loader.LoadReport(customReportPath, false);
                var wsViewModel = loader.WorkspaceViewModel as IReportWorkspaceViewModel;
                if (wsViewModel != null)
                {
                    PrintReport(wsViewModel);
                }
            }
        }

        /// <summary>
        /// Shows the print dialog before binding, so cancelling avoids loading any data. After Bind
        /// the disposed check repeats, then the print view goes out as one job named after the
        /// workspace; the view model is not disposed here.
        /// </summary>
        private void PrintReport(IReportWorkspaceViewModel reportWorkspaceViewModel)
        {
            if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
            {
                return;
            }

            if (reportWorkspaceViewModel != null)
            {
                var printDialog = new PrintDialog();
                if (printDialog.ShowDialog() != true)
                {
                    return;
                }

                reportWorkspaceViewModel.Bind();


                if (this.CompanyDataContext != null && this.CompanyDataContext.HasDisposed)
                {
                    reportWorkspaceViewModel.CancelLoad();
                    return;
                }

                reportWorkspaceViewModel.SetViewMode(ViewMode.PrintView);

                var fixedDocument = reportWorkspaceViewModel.GetPrintViewDocument();
                using (new PrintPreviewHelper(fixedDocument))
                {
                    printDialog.PrintDocument(fixedDocument.DocumentPaginator, reportWorkspaceViewModel.Name);
                }
                
            } 
        }

        public void Dispose()
        {
         
        }

        /// <summary>
        /// Drops the context, so afterwards IsReadOnly returns true and members that need the
        /// context throw RFException. It then clears the shared data view model factory and forces
        /// a garbage collection.
        /// </summary>
        public void Clean()
        {
            CompanyDataContext = null;
            VALNEVIK.Huxley.RF.Data.Models.DataModelsService.RFDataViewModelFactory.Clean();
            GC.Collect();
        }
    }
}
