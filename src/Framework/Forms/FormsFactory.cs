/*
 * Prints, previews and exports forms for one company data context, and opens the windows for
 * choosing and customising templates. Print entry points check their input, then run the work
 * through InvokeFormsAction under a progress helper. That work fetches form data, builds a
 * workspace view model per record, renders each into a FixedDocument, and sends it either to a WPF
 * print dialog or, via XPS, to a PDF file. Invoice-like templates get a payment appendix, added as
 * extra pages or composed into the PDF. Results are reported through PrintingCompleted and
 * PdfGenerated, and designer saves are re-raised as CustomFormSaved.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Threading;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.API.ApplicationServices.Core.ViewModels;
using VALNEVIK.Huxley.API.ApplicationServices.FormAppendix;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Core;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.API.FormTemplates;
using VALNEVIK.Huxley.API.Services.Forms;
using VALNEVIK.Huxley.Forms.Migration.UI;
using VALNEVIK.Huxley.RF.API.Core.Exceptions;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.DataViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates.Parameters.Invoices;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.Documents;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.Data.Models;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;
using VALNEVIK.Huxley.RF.Forms.Views.Base;
using VALNEVIK.Huxley.RF.Framework.Forms;
using VALNEVIK.Huxley.RF.Framework.PrintingFixes;
using VALNEVIK.Huxley.RF.Framework.UI;
using VALNEVIK.Huxley.RF.Framework.Windows;
using VALNEVIK.Huxley.RF.Reports.Documents.Export;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Resources.Utilities;
using VALNEVIK.Huxley.UI.Utilities;
using VALNEVIK.Huxley.Utilities;
using Application=System.Windows.Application;
using Brushes=System.Windows.Media.Brushes;
using IContainerControl=System.Windows.Forms.IContainerControl;
using PrintDialog=System.Windows.Controls.PrintDialog;
using Window=System.Windows.Window;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    /// <summary>
    /// The DependencyObject base supplies the Dispatcher of the thread that created the factory.
    /// OnPrintingCompleted uses that Dispatcher to raise PrintingCompleted on that thread.
    /// </summary>
    public class FormsFactory : DependencyObject, IFormsFactory, IDisposable
    {
        #region Private Fields

        /// <summary>
        /// Answers the category-based template queries. It is built once in the constructor from
        /// the same company context.
        /// </summary>
        private readonly IFormTemplateHelper _formTemplateHelper;
        
        /// <summary>
        /// Product profile of the company context. The constructor also publishes it to the static
        /// RFResourcesProductInfo.Current.
        /// </summary>
        private readonly IProductProfile _localisationSession;

        /// <summary>
        /// Created on first access through the FormAppendixPdfComposer property and reused for all
        /// later PDF appendix composition.
        /// </summary>
        private IFormAppendixPdfComposer _formAppendixPdfComposer;

        /// <summary>
        /// Kept on the instance and passed by reference to PrintHelper.ValidatePayeeNumber together
        /// with isCompanyInfoResult. Whatever the helper records in them therefore carries over to
        /// later print calls on this factory.
        /// </summary>
        private bool isCompanyInfoDialogShowed;

        private bool isCompanyInfoResult;

        /// <summary>
        /// Set by Dispose, so a second call returns without collecting again.
        /// </summary>
        private bool _isDisposed;

        #endregion

        #region Constructors
        
        /// <summary>
        /// Order matters here. FormVisibility, the template helper and both directory steps read
        /// CompanyDataContext, so it must be assigned first. The application-data path is published
        /// before the forms directories are created beneath it.
        /// </summary>
        internal FormsFactory(IRFCompanyDataContext companyDataContext)
        {
            CompanyDataContext = companyDataContext;

            FormVisibility = new FormVisibility(CompanyDataContext.ProductProfile);
            
            _formTemplateHelper = new FormTemplateHelper(CompanyDataContext);

            _localisationSession = CompanyDataContext.ProductProfile;
            // RFResourcesProductInfo.Current is static, so it holds the profile of whichever
            // factory was constructed last. ShowFormMigrationWindow reads the profile from there
            // rather than from this instance.
            RFResourcesProductInfo.Current = _localisationSession;

            SetLocalMachineAppDataPath();
            CreateLocalMachineFormsDirectory();
        }
        #endregion

        #region Implemented Members of IFormsFactory

        /// <summary>
        /// Gets or sets the company data context.
        /// </summary>
        /// <value>
        /// The company data context.
        /// </value>
        public IRFCompanyDataContext CompanyDataContext { get; private set;}

        /// <summary>
        /// Encapsulates which forms can be seen by the compliance region that the
        /// customer is using.
        /// </summary>
        public FormVisibility FormVisibility { get; private set; }

        /// <summary>
        /// Creates the composer on first access and returns the same instance afterwards.
        /// </summary>
        private IFormAppendixPdfComposer FormAppendixPdfComposer
        {
            get { return _formAppendixPdfComposer ?? (_formAppendixPdfComposer = new FormAppendixPdfComposer()); }
        }

        /// <summary>
        /// Cleans this instance.
        /// </summary>
        public void Clean()
        { 
            // Once the context is dropped, IsReadOnly reports true. ThrowIfNoCompanyContext then
            // raises RFException for its callers, including CompanyFileDisplayName.
            CompanyDataContext = null;            
            GC.Collect();
        }

        /// <summary>
        /// Asks the context for the current user's application-data path. The path is published to
        /// RFApplicationService only when the directory already exists; otherwise the shared value
        /// keeps whatever it held before.
        /// </summary>
        void SetLocalMachineAppDataPath()
        {            
            var localMachineFormsPath = CompanyDataContext.Context.GetCurrentUserApplicationDataPath(true);

            if (Directory.Exists(localMachineFormsPath))
                RFApplicationService.LocalMachineAllUsersApplicationDataPath = localMachineFormsPath;
        }

        #region Private Implemented Members

        /// <summary>
        /// Folder names joined under the application-data path. &lt;appdata&gt;\Forms holds the
        /// forms, and &lt;appdata&gt;\Forms\MyCustomForms holds one folder per category, each with
        /// optional subcategory folders.
        /// </summary>
        private const string FORMS_FOLDER_NAME = "Forms";
        private const string CUSTOM_FORMS_FOLDER_NAME = "MyCustomForms";

        /// <summary>
        /// Creates the per-user folder tree for custom form templates and publishes its paths.
        /// Raises RFException when the context, its inner context or its connection is missing.
        /// Only IOException is caught and logged; any other exception reaches the constructor.
        /// </summary>
        private void CreateLocalMachineFormsDirectory()
        {
            ThrowIfNoCompanyContext();

            try
            {
                var localMachineFormsPath = CompanyDataContext.Context.GetCurrentUserApplicationDataPath(true);

                // When the base path does not exist, nothing is created and the LocalMachine forms
                // paths on RFApplicationService are not assigned here.
                if (Directory.Exists(localMachineFormsPath))
                {
                    var formsFolderPath = Path.Combine(localMachineFormsPath, FORMS_FOLDER_NAME);
                    var formsFolderInfo = new DirectoryInfo(formsFolderPath);

                    if (!formsFolderInfo.Exists)
                        formsFolderInfo.Create();

                    var customFormsFolderPath = Path.Combine(formsFolderPath, CUSTOM_FORMS_FOLDER_NAME);
                    var customFormsFolderInfo = new DirectoryInfo(customFormsFolderPath);

                    if (!customFormsFolderInfo.Exists)
                        customFormsFolderInfo.Create();

                    RFApplicationService.LocalMachineFormsPath = formsFolderPath;
                    RFApplicationService.LocalMachineCustomFormsPath = customFormsFolderPath;

                    // Each template that has a category and a category directory name gets a
                    // folder. For example, directory names A and B yield ...\MyCustomForms\A\B.
                    // Templates sharing a folder name reuse that folder, because existing
                    // directories are skipped.
                    var formTemplateInfos = FormTypesUtil.GetAllFormTemplateInfo();
                    if (formTemplateInfos != null)
                    {
                        foreach (var formTemplateInfo in formTemplateInfos)
                        {
                            if (formTemplateInfo.Category != FormCategories.None)
                            {
                                if (!string.IsNullOrEmpty(formTemplateInfo.FormCategoryDirectoryName))
                                {
                                    var categoryDirPath = Path.Combine(customFormsFolderPath, formTemplateInfo.FormCategoryDirectoryName);
                                    var categoryDirInfo = new DirectoryInfo(categoryDirPath);

                                    if (!categoryDirInfo.Exists)
                                        categoryDirInfo.Create();

                                    // A subcategory folder is made only when both the subcategory
                                    // and its directory name are set; otherwise only the category
                                    // folder exists.
                                    if (formTemplateInfo.SubCategory != FormSubCategories.None &&
                                        !string.IsNullOrEmpty(formTemplateInfo.FormSubCategoryDirectoryName))
                                    {
                                        var subCategoryDirInfo = new DirectoryInfo(Path.Combine(categoryDirPath, formTemplateInfo.FormSubCategoryDirectoryName));

                                        if (!subCategoryDirInfo.Exists)
                                            subCategoryDirInfo.Create();
                                    }
                                }                                
                            }                            
                        }
                    }                    
                }
            }
            catch (IOException e)
            {
                RFLogger.LogError(e);
            }

           
        }

        /// <summary>
        /// Reads the company's custom form records and turns each one into a definition carrying
        /// its name and description.
        /// </summary>
        private IEnumerable<FormTemplateDefinition> GetAllCustomFormDefinitions()
        {
            var customForms = new List<FormTemplateDefinition>();
            
            // A custom-form entity with no subcategory names no template, so it is skipped.
            foreach (var entity in new FormDataModelRepository(CompanyDataContext).GetAllCustomFormDefinitions().Where(f => f.FormSubCategory.HasValue))
            {
                // The stored subcategory number is cast directly to FormTemplateType, so each
                // custom form takes the template type whose numeric value equals its subcategory.
                customForms.Add(new FormTemplateDefinition((FormTemplateType) entity.FormSubCategory.Value, entity.FormName, entity.Description));
            }

            return customForms;
        }

        /// <summary>
        /// Gets all available form templates.
        /// - Include custom Job Ticket forms
        /// - Filtered based on client's compliance region
        /// </summary>
        /// <returns></returns>
        public IEnumerable<FormTemplateDefinition> GetAllFormTemplateDefinitions()
        {            
            // Declared outside the try so the catch can return whatever built-in forms were
            // collected before a failure.
            List<FormTemplateDefinition> allForms = null;
            try
            {
                // Built-in templates are filtered by FormVisibility for the compliance region. The
                // custom forms appended afterwards are not passed through that filter.
                allForms = FormTypesUtil
                    .GetAllFormTemplateInfo()
                    .Where(f => FormVisibility.IsVisible(f.FormType))
                    .Select(formTemplate => new FormTemplateDefinition(formTemplate.FormType))
                    .ToList();

                // Retrieve the custom forms based on the Company data context
                IEnumerable<FormTemplateDefinition> customForms = GetAllCustomFormDefinitions();
                allForms.AddRange(customForms);
                
                return allForms;
            }
            catch (Exception e)
            {
                // A failed custom form query leaves the built-in templates already gathered.
                RFLogger.LogError(e);
                // If the built-in query itself failed, allForms is still null, so an empty
                // sequence is returned instead of null.
                return allForms ?? Enumerable.Empty<FormTemplateDefinition>();
            }
        }

        #endregion
        
        /// <summary>
        /// Guard used by the directory setup and by CompanyFileDisplayName. All three levels
        /// (context, inner context and connection) must be non-null.
        /// </summary>
        private void ThrowIfNoCompanyContext()
        {
            if (CompanyDataContext == null || CompanyDataContext.Context == null || CompanyDataContext.Context.Connection == null)
                throw new RFException("Company context is not provided.");
        }

        #endregion

       /// <summary>
       /// A missing context counts as read-only. That makes ShowFormMigrationWindow return at once
       /// and opens designer windows in read-only mode.
       /// </summary>
       public bool IsReadOnly
        {
            get
            {
                if (CompanyDataContext == null || CompanyDataContext.Context == null)
                    return true;
                return CompanyDataContext.Context.IsReadOnly;
            }
        }

       #region Implementation of IFormsFactory

       /// <summary>
        /// Gets the form template definitions based on category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <returns></returns>
        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category)
        {            
            // All three overloads delegate to the helper built in the constructor, so they share
            // its company context.
            return _formTemplateHelper.GetFormTemplateDefinitions(category);
        }

        /// <summary>
        /// Gets the form template definitions based on category.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="subCategory">The sub category.</param>
        /// <returns></returns>        
        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category, FormSubCategories subCategory)
        {
            return _formTemplateHelper.GetFormTemplateDefinitions(category, subCategory);
        }

        /// <summary>
        /// Gets the form template definitions based on category.
        /// </summary>
        /// <param name="templates">The templates.</param>
        /// <returns></returns>        
        public IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(IEnumerable<FormTemplatePair> templates)
        {
            return _formTemplateHelper.GetFormTemplateDefinitions(templates);
        }

        #endregion

        #region events 
        /// <summary>
        /// Occurs when [printing completed].
        /// </summary>
        public event EventHandler PrintingCompleted;

        /// <summary>
        /// Invoke runs the raise synchronously on the factory's own dispatcher thread. Handlers
        /// receive PrintingStatusChangedEventArgs typed as EventArgs and must cast it to read
        /// hasPrinted.
        /// </summary>
        private void OnPrintingCompleted(bool hasPrinted)
        {
            if (Dispatcher.CurrentDispatcher.CheckAccess())
            {
                if (Dispatcher == null) return;
                Dispatcher.Invoke(()=>
                                      {
                                          if (PrintingCompleted != null)
                                              PrintingCompleted(this, new PrintingStatusChangedEventArgs(hasPrinted));
                                      });
            }
            else
            {
                new PrintingCompletedHandler(OnPrintingCompleted).Invoke(hasPrinted);
            }
        }

        /// <summary>
        /// Single route the print paths use to report completion. True means the user confirmed the
        /// print dialog; false means it was cancelled or the job failed.
        /// </summary>
        private void InvokePrintingCompleted(bool hasPrinted)
        {
            new PrintingCompletedHandler(OnPrintingCompleted).Invoke(hasPrinted);
        }
        #endregion

        /// <summary>
        /// Delegate type used to call OnPrintingCompleted.
        /// </summary>
        private delegate void PrintingCompletedHandler(bool hasPrinted);

        /// <summary>
        /// Print in batches all forms from different templates
        /// </summary>
        /// <param name="formParamsBatch"></param>        
        /// <remarks> Wrapper for SparseParams </remarks>
        public void PrintForms(IDictionary<FormTemplateDefinition, IEnumerable<FormPrintingParams>> formParamsBatch)
        {
            // Any exception that InvokeFormsAction lets through, meaning anything other than
            // RFException, is logged and shown to the user.
            try
            {
                // The dictionary is passed as a sequence of template and parameter pairs, and
                // templates print in the dictionary's enumeration order.
                InvokeFormsAction(()=>DoPrintBatch(formParamsBatch));
            }
            catch (Exception ex)
            {
                RFLogger.LogError(ex);
                MessageBoxAlert.ShowErrorMessage(ex, true);
            }
        }

        /// <summary>
        /// Passes no job ticket and no order key. The pages of fixedDocument are moved onto the
        /// printed form document.
        /// </summary>
        public void PrintForms(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, FixedDocument fixedDocument)
        {
            PrintForms(formDefinition, formsParams, null, null, fixedDocument);
        }
        
        /// <summary>
        /// Prints the forms.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>        
        /// <param name="formsParams">The data forms params.</param>           
        /// <param name="getOrderKey">The Key to order the Invoices</param>
        /// <remarks> Wrapper for SparseData Params </remarks>
        public void PrintForms(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, Func<IFormWorkspaceViewModel, string> getOrderKey = null)
        {
            // A null job ticket always selects printer output rather than PDF.
            PrintForms(formDefinition, formsParams, null, getOrderKey);
        }


        /// <summary>
        /// Prints the forms.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>        
        /// <param name="formsParams">The data forms params.</param>
        /// <param name="jobTicket"></param>
        /// <param name="getOrderKey">The Key to order the Invoices</param>
        /// <param name="fixedDocument">The container fixed document</param>
        private void PrintForms(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, JobTicket jobTicket, Func<IFormWorkspaceViewModel, string> getOrderKey, FixedDocument fixedDocument = null)
        {
            try
            {
                // Reuses the caller's list when the input already is one; otherwise it is copied
                // into a new list once.
                var fParameters = formsParams == null ? null : formsParams as List<FormPrintingParams> ?? formsParams.ToList();
                // Null or empty parameters end here with a message, before the template is
                // checked. No completion event is raised for them.
                if (fParameters == null || fParameters.Count == 0)
                {
                    MessageBoxAlert.Show(MessageBoxAlertType.ProblemDetected, "Nothing to Print.");
                    return;
                }

                // A missing or invalid definition returns silently, also without raising
                // PrintingCompleted or PdfGenerated.
                if (formDefinition == null || !formDefinition.IsValid) return;

                // Runs synchronously inside InvokeFormsAction, so this method returns only after
                // the print or PDF work ends.
                InvokeFormsAction(()=>DoPrintFormsAsync(formDefinition, fParameters, jobTicket, getOrderKey, fixedDocument));
            }
            catch (Exception ex)
            {
                RFLogger.LogError(ex);
                MessageBoxAlert.ShowErrorMessage(ex, true);
            }
        }

        #region Printing

        /// <summary>
        /// Prints the alignment Form, this does not call events or prompt for payee details
        /// </summary>
        /// <param name="formDefinition"></param>
        /// <param name="printingParams"></param>
        public void PrintAlignmentForm(FormTemplateDefinition formDefinition, FormPrintingParams printingParams = null)
        {
            try
            {
                // Passes the current context explicitly because the worker is static.
                InvokeFormsAction(()=>DoPrintAlignmentForm(formDefinition, printingParams, CompanyDataContext));
            }
            catch (Exception ex)
            {
                RFLogger.LogError(ex);
                MessageBoxAlert.ShowErrorMessage(ex, true);
            }
        }

        /// <summary>
        /// Renders one form in Alignment view mode and prints it after the user confirms the
        /// dialog. Unlike the other print paths, it skips payee validation, appendices and
        /// completion events. It also names the job after the definition's Description instead of
        /// FormTemplateName.
        /// </summary>
        private static void DoPrintAlignmentForm(FormTemplateDefinition formDefinition, FormPrintingParams printingParams, IRFCompanyDataContext context)
        {
            var customForm = FormWorkspaceHelper.GetCustomForm(context, formDefinition);
            var workspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition,
                                                                             printingParams, null, customForm,
                                                                             context);
            if (workspaceViewModel != null)
            {
                workspaceViewModel.SetViewMode(ViewMode.Alignment);
                FixedDocument printDocument = workspaceViewModel.GetPrintViewDocument();
                PrintDialog printDialog = new PrintDialog();
                // Value reads the nullable dialog result; nothing is printed unless it is true.
                if (new WPFPrintDialogWrapper().ShowPrintDialogInWrapperDialog(printDialog).Value)
                {
                    // The document is printed inside the PrintPreviewHelper scope, which is
                    // disposed right after the job is sent.
                    using (new PrintPreviewHelper(printDocument))
                    {
                        printDialog.PrintDocument(printDocument.DocumentPaginator, formDefinition.Description ?? "Form");
                    }
                }
            }
        }

        /// <summary>
        /// Main worker for printing one template. A job ticket with a PDF file name sends
        /// everything to DoPrintAsPdf. Otherwise the user picks a printer, and the records are
        /// fetched and put in input order. One view model per record is built in Print mode, and
        /// the documents print either as a single grid document or as one job per record. Each
        /// outcome ends by raising PrintingCompleted, or PdfGenerated for PDF jobs, when
        /// subscribed.
        /// </summary>
        private void DoPrintFormsAsync(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, JobTicket jobTicket, Func<IFormWorkspaceViewModel, string> getOrderKey, FixedDocument fixedDocument = null)
        {
            // A ticket with a blank file name is treated as a normal print to the printer.
            var isPdfRequested = jobTicket != null && !jobTicket.PdfFileName.IsBlank();

            try
            {                
                // A failed payee check throws, so the catch below reports the job as not printed,
                // or the PDF as not generated.
                if (!PrintHelper.ValidatePayeeNumber(formDefinition, CompanyDataContext, ref isCompanyInfoDialogShowed, ref isCompanyInfoResult))
                    throw new HuxleyValidationException();

                if (isPdfRequested)
                {
                    DoPrintAsPdf(formDefinition, formsParams, jobTicket);
                }
                else
                {
                    var fParameters = formsParams as List<FormPrintingParams> ?? formsParams.ToList();
                    // Copies come from the first parameter only. NoOfCopies 3 gives copyCounts 3
                    // and ticket CopyCount 3. NoOfCopies 0 gives copyCounts 1 and leaves the
                    // ticket's count unchanged, because UpdatePrintTicket ignores values below 1.
                    var fParamsNoCopies = fParameters.Select(fp => fp.NoOfCopies).FirstOrDefault();
                    var copyCounts = fParamsNoCopies > 1 ? fParamsNoCopies : 1;

                    // Collated, so multiple copies print as complete sets rather than page by
                    // page.
                    var printDialog = new PrintDialog
                        {PrintTicket =
                            {
                                Collation = Collation.Collated
                            }};

                    // The raw first NoOfCopies is written to the ticket before the dialog, so the
                    // dialog opens showing that count.
                    UpdatePrintTicket(printDialog.PrintTicket, fParamsNoCopies);
                    // Orientation and media size are captured before the dialog so
                    // PreparePrintTicket can tell whether the user changed them.
                    var initialOrientation = printDialog.PrintTicket.PageOrientation;
                    var initialPageMediaSize = printDialog.PrintTicket.PageMediaSize;
                    var isDialogResultOk = new WPFPrintDialogWrapper().ShowPrintDialogInWrapperDialog(printDialog);

                    if (isDialogResultOk.Value)
                    {
                        // Dictionary keyed by data parameters, with one entry per record the
                        // service returned.
                        var formModels = FormWorkspaceHelper.GetFormData(CompanyDataContext, formDefinition, fParameters);
                        // service not return the data in the order of inputs.
                        // So We need to sort the output in order of input.
                        // The invoice output by InTray based on input order, So sort the model here.
                        formModels = OrderModelsFromInputOrder(formsParams.Select(f => f.RecordId).ToList(), formModels);

                        var customForm = FormWorkspaceHelper.GetCustomForm(CompanyDataContext, formDefinition);

                        var workspaceViewModels =
                            formModels.Select(
                                fParams =>
                                    {
                                        var viewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition,
                                                                                                      fParams.Key,
                                                                                                      fParams.Value, customForm,
                                                                                                      CompanyDataContext);
                                        // A null from the helper is left for the null filter below
                                        // to skip.
                                        viewModel?.SetViewMode(ViewMode.Print);
                                        return viewModel;
                                    })
                            .Where(x => x != null).ToList();
            
                        // A caller-supplied key sorts after the input-order step, so it replaces
                        // that order.
                        if (getOrderKey != null)
                        {
                            workspaceViewModels =
                                workspaceViewModels.OrderBy(getOrderKey).ToList();
                        }

                        // First throws when no view model could be built, and the catch then
                        // reports the job as not printed. The layout of the first view decides the
                        // branch for all records.
                        var firstView = workspaceViewModels.First().View as FormView;
                        // A view with more than one row or column places several records on one
                        // sheet. All view models are then rendered into one document and sent as a
                        // single job, without payment appendices.
                        if (firstView != null && (firstView.Rows > 1 || firstView.Columns > 1))
                        {
                            var printDoc = FormWorkspaceViewModel<IFormView, IFormDataViewModel>.GetPrintViewDocument(copyCounts,
                                                                                                                       workspaceViewModels);

                            // Pages of the caller's fixedDocument are moved onto the end of this
                            // document; a null fixedDocument leaves it unchanged.
                            MergePrintDocuments(printDoc, fixedDocument);
                            PreparePrintTicket(printDoc, initialOrientation, printDialog, initialPageMediaSize);
                            PrintDocument(formDefinition, printDoc, printDialog);
                        }
                        else
                        {
                            // One print job per record, each followed by its payment appendix when
                            // the template qualifies.
                            foreach (var workspaceViewModel in workspaceViewModels)
                            {
                                // Each record's document is rendered with the requested copy
                                // count.
                                var printDoc = workspaceViewModel.GetPrintViewDocument(copyCounts);

                                // For Invoice ONLY - Get selected workspaceviewModel ID, and match with record model dictionnary
                                var dataModel = ((IFormDataViewModel)workspaceViewModel.DataViewModel).CurrentDataModel;
                                // The record is matched by id. When there is no current data model
                                // or no match, a default pair with a null key is used, and the
                                // appendix step skips it.
                                KeyValuePair<FormDataParams, object> formModel =
                                    dataModel != null
                                        ? formModels.FirstOrDefault(model => model.Key.RecordId == dataModel.Id)
                                        : new KeyValuePair<FormDataParams, object>();

                                AppendPreviewPrintInvoiceAppendix(printDoc, formDefinition, formModel);

                                // MergePrintDocuments moves pages out of fixedDocument, so only
                                // the first record's job receives them; later merges find the
                                // source pages empty.
                                MergePrintDocuments(printDoc, fixedDocument);
                                PreparePrintTicket(printDoc, initialOrientation, printDialog, initialPageMediaSize);

                                // InTray forms printing cannot be multi-cell, to set back to 1 for each page.
                                var formView = workspaceViewModel.View as IFormView;
                                if (formView != null && formView.IsMultiCellView)
                                {
                                    fParamsNoCopies = 1;
                                    UpdatePrintTicket(printDialog.PrintTicket, fParamsNoCopies);
                                }

                                PrintDocument(formDefinition, printDoc, printDialog);
                            }
                        }
                    }

                    // Reports true only when the user confirmed the dialog; a cancelled dialog
                    // reports false.
                    InvokePrintingCompleted(isDialogResultOk.Value);
                }
            }
            catch (Exception ex)
            {
                // Failures are reported on the channel the caller listens to: PdfGenerated with
                // success false for PDF jobs, and PrintingCompleted with false for printer jobs.
                if (isPdfRequested)
                {
                    if (PdfGenerated != null)
                    {
                        var args = new PdfGeneratedEventArgs(jobTicket.PdfFileName, false);
                        PdfGenerated(this, args);
                    }
                }
                else
                {
                    InvokePrintingCompleted(false);
                }
                RFLogger.LogError(ex);                
            }
        }

        /// <summary>
        /// Order inputs models to Output Models.
        /// If we get inputs for the duiplicate entries,we need to duplicate in results.
        /// </summary>
        /// <param name="invoiceIds"> Input Order models.</param>
        /// <param name="formModels">Ouput models disordered against input ids.</param>
        /// <returns>Output models Ordered against input ids</returns>
        public static IDictionary<FormDataParams, object> OrderModelsFromInputOrder(IEnumerable<int> invoiceIds,
                                                                                         IDictionary<FormDataParams, object> formModels)
        {
            // Example: ids [7, 3, 7] become [7, 3] after Distinct, so entries for record 7 come
            // first, then those for 3, and each key appears once. Records whose id is not in the
            // input list are dropped.
            var resultModels = new Dictionary<FormDataParams, object>();

            foreach (var id in invoiceIds.Distinct())
            {
                // Several keys may share one record id, and all of them are kept.
                var matchingKeys = formModels.Keys.Where(k => k.RecordId == id);
                foreach (var rfDataParameterCollection in matchingKeys)
                {
                    object formModel;
                    if (formModels.TryGetValue(rfDataParameterCollection, out formModel))
                        resultModels.Add(rfDataParameterCollection, formModel);
                }
            }

            return resultModels;
        }

        /// <summary>
        /// Sends one document to the printer chosen in the dialog, naming the job after
        /// FormTemplateName, or "Form" when that is null.
        /// </summary>
        private static void PrintDocument(FormTemplateDefinition formDefinition, FixedDocument printDocument,
                                          PrintDialog printDialog)
        {
            using (new PrintPreviewHelper(printDocument))
            {
                printDialog.PrintDocument(printDocument.DocumentPaginator, formDefinition.FormTemplateName ?? "Form");
            }

            // This gives a chance to .NET to process queued events, especially needed for the memory to clean-up after print
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.SystemIdle,
                                                 (DispatcherOperationCallback)
                                                 (c => null), null);

            // Important to release the memory - Dereference printed Visuals from FixedPage, this for certain printer to release 
            // the pinned memory by the XPS printing visuals - XpsPrinting.StartXpsPrint            
            foreach (var fixedPage in printDocument.Pages.Select(pageContent => pageContent.Child))
            {
                fixedPage.Children.Clear();
            }
        }

        /// <summary>
        /// Copies the document's own ticket orientation and media size onto the dialog ticket, but
        /// only for settings still equal to their pre-dialog values, so a choice the user made in
        /// the dialog wins. A document without a PrintTicket leaves the dialog untouched.
        /// </summary>
        private static void PreparePrintTicket(FixedDocument printDocument, PageOrientation? initialOrientation, PrintDialog printDialog, PageMediaSize initialPageMediaSize)
        {
            var jobTicket = printDocument.PrintTicket as PrintTicket;
            if (jobTicket != null)
            {
                var pageOrientation = jobTicket.PageOrientation;
                if (initialOrientation == printDialog.PrintTicket.PageOrientation)
                    printDialog.PrintTicket.PageOrientation = pageOrientation;
                if (initialPageMediaSize == printDialog.PrintTicket.PageMediaSize)
                    printDialog.PrintTicket.PageMediaSize = jobTicket.PageMediaSize;
            }
        }

        /// <summary>
        /// A null ticket, or a count of zero or less, leaves the ticket as it was.
        /// </summary>
        private static void UpdatePrintTicket(PrintTicket printTicket, int copyCount)
        {
            if (printTicket != null && copyCount > 0)
                printTicket.CopyCount = copyCount;
        }

        /// <summary>
        /// Renders all records into one FixedDocument, converts it to XPS and then to the PDF named
        /// in the ticket, adds payment appendix pages, and raises PdfGenerated with true.
        /// Exceptions propagate to DoPrintFormsAsync, which raises PdfGenerated with false.
        /// </summary>
        private void DoPrintAsPdf(FormTemplateDefinition formDefinition,
                                  IEnumerable<FormPrintingParams> formsParams,
                                  JobTicket jobTicket)
        {
            // Copies follow the same first-parameter rule as printing: NoOfCopies 2 gives 2, while
            // 0 or 1 gives 1.
            var fParamsNoCopies = (formsParams as List<FormPrintingParams> ?? formsParams.ToList())
                .Select(fp => fp.NoOfCopies).FirstOrDefault();

            var copyCounts = fParamsNoCopies > 1 ? fParamsNoCopies : 1;

            // Starts empty and receives the merged pages in the multi-record case.
            FixedDocument printDocument = new FixedDocument();
            var printingDocuments = new List<FixedDocument>();

            var formModels = FormWorkspaceHelper.GetFormData(CompanyDataContext, formDefinition, formsParams);
            var customForm = FormWorkspaceHelper.GetCustomForm(CompanyDataContext, formDefinition);

            // A single record uses its own document directly. If its view model cannot be built,
            // the empty document created above is exported.
            if (formModels.Count == 1)
            {
                var firstPair = formModels.ElementAt(0);
                var workspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition,
                                                                                       firstPair.Key,
                                                                                       firstPair.Value, customForm,
                                                                                       CompanyDataContext);
                if (workspaceViewModel != null)
                {
                    workspaceViewModel.SetViewMode(ViewMode.Print);
                    printDocument = workspaceViewModel.GetPrintViewDocument(copyCounts);
                }
            }
            else
            {
                // With zero records this loop does not run, and an empty document is exported.
                foreach (var fParams in formModels)
                {
                    var currentWorkspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition,
                                                                                                  fParams.Key,
                                                                                                  fParams.Value,
                                                                                                  customForm,
                                                                                                  CompanyDataContext);
                    if (currentWorkspaceViewModel != null)
                    {
                        currentWorkspaceViewModel.SetViewMode(ViewMode.Print);
                        var curPrintDoc = currentWorkspaceViewModel.GetPrintViewDocument(copyCounts);
                        // printingDocuments only holds references during the merge and is cleared
                        // after the pages are released.
                        printingDocuments.Add(curPrintDoc);

                        // Moves each record's pages onto the end of the combined document, in
                        // dictionary order.
                        MergePrintDocuments(printDocument, curPrintDoc);
                    }
                }    
            }

            // Recreate PDF file
            if (File.Exists(jobTicket.PdfFileName))
                File.Delete(jobTicket.PdfFileName);
            
            // The XPS and PDF conversion run inside the preview helper scope. The appendix is
            // added to the finished PDF file before the scope ends.
            using (new PrintPreviewHelper(printDocument))
            {                
                var content = XpsManager.ConvertToXps(printDocument.DocumentPaginator,
                                                                   printDocument.PrintTicket as PrintTicket);
                var manager = new PdfManager();
                manager.ConvertFromXPS(content, jobTicket.PdfFileName);
                // Reads and rewrites the PDF just written, so it must come after ConvertFromXPS.
                AppendAdditionalPage(jobTicket.PdfFileName, formDefinition, formModels);
            }

            // Important to release the memory - Dereference printed Visuals from FixedPage, this for certain printer to release 
            // the pinned memory by the XPS printing visuals - XpsPrinting.StartXpsPrint            
            foreach (var fixedPage in printDocument.Pages.Select(pageContent => pageContent.Child))
            {
                fixedPage.Children.Clear();
            }

            printingDocuments.Clear();

            // Raised only if there are subscribers. Success is reported after the file, including
            // appendices, is complete.
            if (PdfGenerated != null)
            {
                var args = new PdfGeneratedEventArgs(jobTicket.PdfFileName, true);
                PdfGenerated(this, args);
            }            
        }

        /// <summary>
        /// Prints several templates after a single dialog: each record of each template is then
        /// printed as its own job, with any appendix. An empty batch reports false at once without
        /// showing a dialog.
        /// </summary>
        private void DoPrintBatch(
            IEnumerable<KeyValuePair<FormTemplateDefinition, IEnumerable<FormPrintingParams>>> formParamsBatch)
        {
            if (!formParamsBatch.Any())
            {
                InvokePrintingCompleted(false);
                return;
            }

            try
            {
                var printDialog = new PrintDialog();
                // The copy count for the whole batch comes from the first parameter of the first
                // template. For example, NoOfCopies 2 there gives 2 copies for every form, while
                // an empty first parameter list gives 0 and then 1.
                var fParamsNoCopies =
                    formParamsBatch.First().Value.Select(fp => fp.NoOfCopies).FirstOrDefault();
                var copyCounts = fParamsNoCopies > 1 ? fParamsNoCopies : 1;

                UpdatePrintTicket(printDialog.PrintTicket, copyCounts);
                var isDialogResultOk = new WPFPrintDialogWrapper().ShowPrintDialogInWrapperDialog(printDialog);
                if (isDialogResultOk.Value)
                {
                    foreach (var formParamPair in formParamsBatch)
                    {
                        var formModels =
                            FormWorkspaceHelper.GetFormData(CompanyDataContext, formParamPair.Key,
                                                            formParamPair.Value);
                        var customForm = FormWorkspaceHelper.GetCustomForm(CompanyDataContext, formParamPair.Key);
                        foreach (var formModel in formModels)
                        {
                            var workspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formParamPair.Key,
                                                                                            formModel.Key,
                                                                                            formModel.Value, customForm,
                                                                                            CompanyDataContext);
                            if (workspaceViewModel != null)
                            {
                                workspaceViewModel.SetViewMode(ViewMode.Print);
                                var printDocument = workspaceViewModel.GetPrintViewDocument(copyCounts);

                                // InTray forms printing cannot be multi-cell, to set back to 1 for each page.
                                var formView = workspaceViewModel.View as IFormView;
                                if (formView != null && formView.IsMultiCellView)
                                {
                                    fParamsNoCopies = 1;
                                    UpdatePrintTicket(printDialog.PrintTicket, fParamsNoCopies);
                                }

                                // For Invoice ONLY - Get selected workspaceviewModel ID, and match with record model dictionnary
                                AppendPreviewPrintInvoiceAppendix(printDocument, formParamPair.Key, formModel);

                                // Prints through the dialog directly rather than through
                                // PrintDocument, so no page merge, ticket preparation or memory
                                // release step runs here.
                                printDialog.PrintDocument(printDocument.DocumentPaginator,
                                                          formParamPair.Key.FormTemplateName ?? "Form");
                            }
                        }
                    }
                }
                // Reports true when the dialog was confirmed, even if some records produced no
                // view model.
                InvokePrintingCompleted(isDialogResultOk.Value);
            }
            catch (Exception ex)
            {
                // A failure mid-batch reports false, although earlier jobs in the batch may
                // already have been sent.
                InvokePrintingCompleted(false);
                RFLogger.LogError(ex);
            }
        }

        /// <summary>
        /// Adds the invoice payment appendix pages to the end of printDocument. The appendix is
        /// fetched as its own InvoicePaymentAppendix form, keyed by record id, template name and
        /// invoice uid. The method stops quietly on a null document, a non-candidate template or
        /// null key, a model without an invoice uid, missing appendix data, or a missing view
        /// model.
        /// </summary>
        private void AppendPreviewPrintInvoiceAppendix(FixedDocument printDocument, FormTemplateDefinition formDefinition, KeyValuePair<FormDataParams, object> formModel)
        {
            if (printDocument == null || !IsInvoiceAppendixCandidate(formDefinition, formModel.Key))
                return;

            var invoiceUid = GetInvoiceUid(formModel.Value);
            if (!invoiceUid.HasValue)
                return;

            var paymentDetailTemplate = new FormTemplateDefinition(FormTemplateType.InvoicePaymentAppendix);
            var param = new[]
            {
                new FormPaymentDetailsAppendixParams(formModel.Key.RecordId, formDefinition.FormTemplateName, invoiceUid.Value)
            };

            // FirstOrDefault on an empty result gives a default pair, and its null Value ends the
            // method below.
            var paymentDetailModel = new[]
                                         {
                                             FormWorkspaceHelper.GetFormData(CompanyDataContext, paymentDetailTemplate, param).FirstOrDefault()
                                         };

            if (paymentDetailModel.First().Value == null)
                return;

            var paymentDetailViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(paymentDetailTemplate,
                                                             paymentDetailModel.First().Key,
                                                             paymentDetailModel.First().Value, null,
                                                             CompanyDataContext);            

            if (paymentDetailViewModel == null) return;

            ((IFormDataViewModel)paymentDetailViewModel.DataViewModel).Mode = ViewMode.Print;
            paymentDetailViewModel.SetViewMode(ViewMode.Print);
            // The data view model's Mode and the workspace view mode are both set to Print before
            // Bind, so the appendix binds in print mode.
            paymentDetailViewModel.Bind();

            // Always one copy, regardless of the copies requested for the form.
            var paymentAppendixDocument = paymentDetailViewModel.GetPrintViewDocument(1);
            MergePrintDocuments(printDocument, paymentAppendixDocument);
        }

        /// <summary>
        /// PDF counterpart of the appendix step. The whole file is read into memory, each
        /// qualifying record's appendix is composed onto it in dictionary order, and the result is
        /// written back once. A missing name, missing file, null models or a non-candidate template
        /// leave the file untouched.
        /// </summary>
        private void AppendAdditionalPage(string pdfFilename, FormTemplateDefinition formDefinition, IDictionary<FormDataParams, object> formModels)
        {
            if (string.IsNullOrWhiteSpace(pdfFilename) || !File.Exists(pdfFilename) || formModels == null || !IsAppendixCandidate(formDefinition))
                return;

            var appendixService = CompanyDataContext.CreateService<IFormAppendixDataService>();
            var formService = CompanyDataContext.CreateService<IFormService>();
            var converter = new DocumentConverter();
            var mainPdf = File.ReadAllBytes(pdfFilename);

            foreach (var formModel in formModels)
            {
                if (!IsInvoiceAppendixCandidate(formDefinition, formModel.Key))
                    continue;

                var invoiceUid = GetInvoiceUid(formModel.Value);
                if (!invoiceUid.HasValue)
                    continue;

                // Each call takes the previous result, so appendices accumulate in record order.
                mainPdf = FormAppendixPdfComposer.Compose(mainPdf, formModel.Key.RecordId, formDefinition.FormTemplateName,
                    FormTemplateType.InvoicePaymentAppendix, appendixService, formService, converter, invoiceUid.Value);
            }

            File.WriteAllBytes(pdfFilename, mainPdf);
        }

        /// <summary>
        /// A null key stands for an unmatched record, such as the default pair in
        /// DoPrintFormsAsync, and never qualifies.
        /// </summary>
        private static bool IsInvoiceAppendixCandidate(FormTemplateDefinition formDefinition, FormDataParams formDataParams)
        {
            return formDataParams != null && IsAppendixCandidate(formDefinition);
        }

        private static bool IsAppendixCandidate(FormTemplateDefinition formDefinition)
        {
            // The template rules live in FormAppendixTemplatePolicy; the print and PDF paths both
            // use this same check.
            return FormAppendixTemplatePolicy.IsAppendixCandidate(formDefinition);
        }

        private static Guid? GetInvoiceUid(object formModel)
        {
            // Null means the model carries no invoice uid, so the record gets no appendix.
            return FormAppendixTemplatePolicy.GetUid(formModel);
        }

        /// <summary>
        /// Moves, rather than copies, the pages of sourceDoc onto the end of masterDocument. Only
        /// the first child of each source FixedPage is taken, and only when it is an RFPrintPage.
        /// Each one is wrapped in a new FixedPage and PageContent, and the source is left with
        /// empty pages.
        /// </summary>
        private static void MergePrintDocuments(FixedDocument masterDocument, FixedDocument sourceDoc)
        {
            var rfPages = new List<RFPrintPage>();

            // Either argument being null makes this a no-op, which is how callers pass an optional
            // container document.
            if (masterDocument == null || sourceDoc == null)
                return;

            rfPages.AddRange(
                sourceDoc.Pages.Select(pageContent => pageContent.Child).
                          Where(fixedpage => fixedpage.Children.Count > 0).
                          Select(fixedpage => fixedpage.Children[0]).
                          OfType<RFPrintPage>());

            foreach (var rfPrintPage in rfPages)
            {
                // Re-delegate the Parent pageContent(Remove it)
                if (rfPrintPage != null)
                {
                    // A WPF element can have only one parent, so it is removed from its old
                    // FixedPage before being added to the new one.
                    var parentPageFixed = rfPrintPage.Parent as FixedPage;
                    if (parentPageFixed != null)
                        parentPageFixed.Children.Remove(rfPrintPage);


                    // Create a new pageContent and new Page
                    var newFixedPage = new FixedPage();
                    newFixedPage.Children.Add(rfPrintPage);

                    var pageContent = new PageContent();
                    pageContent.AddChild(newFixedPage);

                    // Add to new document
                    masterDocument.Pages.Add(pageContent);
                }
            }
        }

        /// <summary>
        /// Runs the action synchronously under ProgressWindowHelper. Only RFException is caught and
        /// logged here; any other exception reaches the caller, whose own catch logs it and shows a
        /// message. A null action does nothing.
        /// </summary>
        private static void InvokeFormsAction(Action action)
        {
            if (action == null) return;
            try
            {
                // Use this helper to implement Long-time-processing cursor handling
                using(new ProgressWindowHelper())
                    action.Invoke();
            }
            catch(RFException ex)
            {
                RFLogger.LogError(ex);
            }

        }

        #endregion

        #region FormGallery

        /// <summary>
        /// Shows the form selection dialog.
        /// </summary>
        public void ShowFormsSelectionDialog()
        {
            // Plain WPF window holding the selection control, whose ClosedClicked event closes it.
            // It is shown modeless, with keyboard interop enabled for use from a Windows Forms
            // host.
            var formCustomisationWindow = new Window { Title = "Customise Forms" };
            var formSelectionUserControl = new FormSelectionUserControl(this);
            formSelectionUserControl.ClosedClicked += (s, e) => formCustomisationWindow.Close();

            formCustomisationWindow.Content = formSelectionUserControl;
            ElementHost.EnableModelessKeyboardInterop(formCustomisationWindow);
            formCustomisationWindow.SizeToContent = SizeToContent.WidthAndHeight;
            formCustomisationWindow.ResizeMode = ResizeMode.NoResize;
            formCustomisationWindow.Show();
        }

        /// <summary>
        /// Database name of the connection with directory and extension removed; for example
        /// C:\Data\Books.db becomes Books. Raises RFException when there is no connection.
        /// </summary>
        private string CompanyFileDisplayName
        {
            get
            {
                ThrowIfNoCompanyContext();
                return Path.GetFileNameWithoutExtension(CompanyDataContext.Context.Connection.Database);                
            }
        }

        private static FormSelectionWindow CheckOpenedIndexToReportWindows()
        {
            // Takes the first registered FormSelectionWindow; a null result lets the caller create
            // a new one.
            var window = RFApplicationService.ApplicationWindows.FirstOrDefault(f => f is FormSelectionWindow) as FormSelectionWindow;
            // this window was created dynamically as a child window to the main Phoenix window
            // it is reliant on the Parent window's closing and disposing to perform it's own cleanup processes
            // if this window can still be closed by itself (ie, it has not been properly disposed by the parent)
            // this window must be unregistered
            if (window != null && !window.IsLoaded)
            {
                RFApplicationService.UnRegisterWindow(window);
                return null;
            }

            return window;
        }

        /// <summary>
        /// Shows the form <see cref="FormSelectionWindow"/>.
        /// </summary>
        /// <param name="showDialog">if set to <c>true</c> [show dialog].</param>
        /// <param name="ownerHandle">The Owner Handle of the parent window.</param>
        public void ShowFormSelectionWindow(bool showDialog = false, int ownerHandle = 0)
        {
            // Reuse path: an open window is restored if minimised, retitled, shown again and
            // activated, instead of creating a second one.
            var window = CheckOpenedIndexToReportWindows();
            if (window != null && window.IsLoaded)
            {
                // Minimized and inactive
                if (window.WindowState == WindowState.Minimized)
                {
                    window.WindowState = WindowState.Normal;
                }

                window.SetRibbonTitle(string.Format("{0} - Customise forms", CompanyFileDisplayName));
                window.ShowSelectionWindow(showDialog, ownerHandle);
                window.Activate();
            }
            else
            {
                // New window path. Keyboard interop is enabled only for the modeless case, where
                // the window runs alongside a Windows Forms message loop.
                var formSelectionWindow = new FormSelectionWindow(this);
                
                //attach window to a keyboard dispatcher so its shortcut keys do not get intercepted
                if (!showDialog)
                    ElementHost.EnableModelessKeyboardInterop(formSelectionWindow);
                
                formSelectionWindow.SetRibbonTitle(string.Format("{0} - Customise forms", CompanyFileDisplayName));
                
                formSelectionWindow.ShowSelectionWindow(showDialog, ownerHandle);
            }
        }

        /// <summary>
        /// Cached control for the Windows Forms host. It is reused while loaded and replaced when
        /// null or unloaded.
        /// </summary>
        private FormSelectionUserControl FormSelectionControl { get; set; }

        /// <summary>
        /// Prepares the form selection user control for win forms.
        /// </summary>
        /// <param name="container">The container.</param>
        public void PrepareFormSelectionUserControlForWinForms(IContainerControl container)
        {
            // Passes FormCategories.None as the tab to activate.
            PrepareFormSelectionUserControlForWinForms(container, FormCategories.None);
        }

        /// <summary>
        /// Prepares the form selection user control for win forms.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="selectedFormGroup">The selected form group.</param>
        public void PrepareFormSelectionUserControlForWinForms(IContainerControl container, FormCategories selectedFormGroup)
        {
            
            // A new control is built only when no loaded one exists. A reused control is not added
            // to the container again, so a different container passed later does not receive it.
            if (FormSelectionControl == null || !FormSelectionControl.IsLoaded)
            {
                FormSelectionControl = new FormSelectionUserControl(this);
                // A container that is not a ContainerControl gets no host, but the control is
                // still created and cached.
                var containerControl = container as ContainerControl;
                if (containerControl != null)
                {     
                    // The container is sized from the control's WPF Width and Height, rounded to
                    // whole pixels by Convert.ToInt32.
                    containerControl.Width = Convert.ToInt32(FormSelectionControl.Width);
                    containerControl.Height = Convert.ToInt32(FormSelectionControl.Height);
                    var host = new ElementHost { Child = FormSelectionControl, Dock = DockStyle.Fill };
                    containerControl.Controls.Add(host);
                }
            }

            // Runs on both paths, so a later call can switch the tab of an existing control.
            FormSelectionControl.ActivateFormCategoryTab(selectedFormGroup);
        }

        #endregion

        #region Forms Customisation

        /// <summary>
        /// Customises the form.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="showAsDialog">if set to <c>true</c> [show as dialog].</param>
        public void CustomiseFormNew(FormTemplateDefinition formDefinition, bool showAsDialog = false)
        {                        
            // Opens a designer directly. Unlike CustomiseForm, it does not look for an already
            // open designer, does not set TemplateDefinition, subscribes to no save event and does
            // not run under InvokeFormsAction.
            var customForm = FormWorkspaceHelper.GetCustomForm(CompanyDataContext, formDefinition);
            var workspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition, null, null, customForm, CompanyDataContext);

            if (workspaceViewModel != null)
            {
                workspaceViewModel.CompanyFileDisplayName = CompanyFileDisplayName;                
                var window = new FormRibbonWindow(IsReadOnly);
                ElementHost.EnableModelessKeyboardInterop(window);
                window.Show(workspaceViewModel, showAsDialog);
            }
        }

        /// <summary>
        /// Customises the form.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="showAsDialog">if set to <c>true</c> [show as dialog].</param>
        public void CustomiseForm(FormTemplateDefinition formDefinition, bool showAsDialog = false)
        {
            try
            {
                InvokeFormsAction(()=>CustomiseFormAsync(formDefinition, showAsDialog));
            }
            catch (Exception ex)
            {
                RFLogger.LogError(ex);
                MessageBoxAlert.ShowErrorMessage(ex, true);
            }
        }

        /// <summary>
        /// Finds the open designer whose view model's template definition equals formDefinition.
        /// SingleOrDefault throws if two registered designers match.
        /// </summary>
        private static FormRibbonWindow CheckOpenedFormDesigner(FormTemplateDefinition formDefinition)
        {
            var window = RFApplicationService.ApplicationWindows.SingleOrDefault(f => f is FormRibbonWindow && ((IFormWorkspaceViewModel)f.WorkspaceViewModel).TemplateDefinition != null && ((IFormWorkspaceViewModel)f.WorkspaceViewModel).TemplateDefinition.DefinitionEquals(formDefinition)) as FormRibbonWindow;            
            // this window was created dynamically as a child window to the main Phoenix window
            // it is reliant on the Parent window's closing and disposing to perform it's own cleanup processes
            // if this window can still be closed by itself (ie, it has not been properly disposed by the parent)
            // this window must be unregistered
            if (window != null && !window.IsLoaded)
            {
                RFApplicationService.UnRegisterWindow(window);
                return null;
            }
            
            return window;            
        }

        /// <summary>
        /// Reuses an open designer for the same template by restoring and activating it. Otherwise
        /// it builds a new view model and opens a new designer for it.
        /// </summary>
        private void CustomiseFormAsync(FormTemplateDefinition formDefinition, bool showAsDialog)
        {
            var window = CheckOpenedFormDesigner(formDefinition);
            
            if (window != null && window.IsLoaded)
            {
                // Minimized and inactive
                if (window.WindowState == WindowState.Minimized)
                    window.WindowState = WindowState.Normal;
                
                window.Activate();
                return;
            }

            var customForm = FormWorkspaceHelper.GetCustomForm(CompanyDataContext, formDefinition);
            var workspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition, null, null, customForm, CompanyDataContext);

            if (workspaceViewModel == null) return;

            workspaceViewModel.CompanyFileDisplayName = CompanyFileDisplayName;
            // CheckOpenedFormDesigner matches on this property, so later calls for the same
            // template find this window.
            workspaceViewModel.TemplateDefinition = formDefinition;

            // A read-only company file opens the designer in read-only mode.
            window = new FormRibbonWindow(IsReadOnly);
            ElementHost.EnableModelessKeyboardInterop(window);

            // The save handler is attached before Show, which blocks until close for a modal
            // dialog, so saves made during the dialog raise CustomFormSaved too.
            workspaceViewModel.CustomFormSaved += FormWorkspaceViewModelCustomFormSaved;

            window.Show(workspaceViewModel, showAsDialog);
        }

        /// <summary>
        /// Re-raises a designer's save as this factory's CustomFormSaved. The original EventArgs
        /// are passed on, but the sender becomes this factory.
        /// </summary>
        private void FormWorkspaceViewModelCustomFormSaved(object sender, EventArgs e)
        {
            OnCustomFormSaved(e);
        }

        /// <summary>
        /// Occurs when [custom form saved].
        /// </summary>
        public event EventHandler CustomFormSaved;

        ///<summary>
        /// Raises the <see cref="CustomFormSaved" /> event.
        ///</summary>
        ///
        ///<param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data. </param>
        protected virtual void OnCustomFormSaved(EventArgs e)
        {
            // The null check skips raising when nobody subscribed.
            if (CustomFormSaved != null)
                CustomFormSaved(this, e);
        }

        #endregion

        /// <summary>
        /// Shows the form preview.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="param">The parameters.</param>
        /// <param name="fixedDocument">The container fixed document</param>
        /// <param name="onPrintCompleted"></param>
        public void ShowFormPreview(FormTemplateDefinition formDefinition, RFDataParameterCollection param, FixedDocument fixedDocument = null, Action onPrintCompleted = null)
        {
            // Builds one form's print document and shows it in a preview window, all under the
            // progress helper.
            using (new ProgressWindowHelper())
            {
                // The first returned record is previewed. An empty result gives a default pair
                // with null key and value, which is passed to the view model helper unchanged.
                var formModel = FormWorkspaceHelper.GetFormData(CompanyDataContext, formDefinition, new List<FormPrintingParams>() { param as FormPrintingParams }).FirstOrDefault();

                var customForm = FormWorkspaceHelper.GetCustomForm(CompanyDataContext, formDefinition);

                var workspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition, formModel.Key,
                                                                                        formModel.Value, customForm,
                                                                                        CompanyDataContext);
                
                if (workspaceViewModel == null)
                    return;
                
                workspaceViewModel.SetViewMode(ViewMode.Print);
                workspaceViewModel.CompanyFileDisplayName = CompanyFileDisplayName;
                // One copy for the preview; a null document ends the method without opening a
                // window.
                var printDocument = workspaceViewModel.GetPrintViewDocument(1);

                if (printDocument == null)
                    return;
                
                // The appendix is added before the container document, so the page order is form,
                // then appendix, then fixedDocument's pages.
                AppendPreviewPrintInvoiceAppendix(printDocument, formDefinition, formModel);

                if (fixedDocument != null)
                    MergePrintDocuments(printDocument, fixedDocument);

                var window = new FormPreviewRibbonWindow { OnPrintCompleted = onPrintCompleted };
                window.SetTitle(string.Format("Print Preview - {0}", workspaceViewModel.Name));
                    
                // The second argument is true only when the data view model has a current record.
                window.ShowPreview(printDocument, ((IFormDataViewModel)workspaceViewModel.DataViewModel).CurrentDataModel != null);
                
                window.Activate();
            }           

        }

        /// <summary>
        /// Prints the form into fixed document.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="param">The data forms params.</param>
        public FixedDocument GetFixedDocument(FormTemplateDefinition formDefinition, RFDataParameterCollection param)
        {
            // Same steps as ShowFormPreview, but it returns the document instead of showing it and
            // takes no container document. Returns null when no view model can be built.
            using (new ProgressWindowHelper())
            {
                var formModel = FormWorkspaceHelper.GetFormData(CompanyDataContext, formDefinition,
                    new List<FormPrintingParams>() { param as FormPrintingParams }).FirstOrDefault();

                var customForm = FormWorkspaceHelper.GetCustomForm(CompanyDataContext, formDefinition);
                var workspaceViewModel = FormWorkspaceHelper.GetFormWorkspaceViewModel(formDefinition, formModel.Key,
                                                                                        formModel.Value, customForm,
                                                                                        CompanyDataContext);

                if (workspaceViewModel == null)
                    return null;

                workspaceViewModel.SetViewMode(ViewMode.Print);
                workspaceViewModel.CompanyFileDisplayName = CompanyFileDisplayName;
                
                FixedDocument printDocument = workspaceViewModel.GetPrintViewDocument(1);
                AppendPreviewPrintInvoiceAppendix(printDocument, formDefinition, formModel);

                return printDocument;
            }
        }
        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Forces one garbage collection and releases no fields, unlike Clean, which drops the
            // company context.
            if (_isDisposed) return;
            GC.Collect();
            _isDisposed = true;
        }

        /// <summary>
        /// Prints the invoices.
        /// </summary>
        /// <param name="invoiceTemplate">The invoice template.</param>
        /// <param name="invoiceParameters">The invoice parameters.</param>
        public void PrintInvoices(FormTemplateDefinition invoiceTemplate, IEnumerable<FormInvoiceParams> invoiceParameters)
        {
            // Forwards to the public PrintForms with no order key, so invoices keep input order.
            // IEnumerable covariance lets the typed parameter list pass as FormPrintingParams.
            PrintForms(invoiceTemplate, invoiceParameters);
        }

        /// <summary>
        /// Prints the invoice packing slips.
        /// </summary>
        /// <param name="invoicePackingSlipTemplate">The invoice packing slip template.</param>
        /// <param name="packingSlipParameters">The packing slip parameters.</param>
        public void PrintInvoicePackingSlips(FormTemplateDefinition invoicePackingSlipTemplate, IEnumerable<FormPackingSlipParams> packingSlipParameters)
        {
            // Packing slips use FormPackingSlipParams and are printed in input order through the
            // same path.
            PrintForms(invoicePackingSlipTemplate, packingSlipParameters);
        }

        /// <summary>
        /// Prints the invoice labels.
        /// </summary>
        /// <param name="invoiceLabelTemplate">The invoice label template.</param>
        /// <param name="labelParameters">The label parameters.</param>
        public void PrintInvoiceLabels(FormTemplateDefinition invoiceLabelTemplate, IEnumerable<FormPackingSlipParams> labelParameters)
        {
            // Uses the same parameter type and path as packing slips; only the template passed
            // distinguishes labels.
            PrintForms(invoiceLabelTemplate, labelParameters);
        }

        #region Forms Migration

        /// <summary>
        /// Shows the form migration window.
        /// </summary>
        public void ShowFormMigrationWindow(bool showAsDialog)
        {
            // Does nothing for a read-only company file or a missing company context.
            if (IsReadOnly) return;

            // The region and product code come from the static RFResourcesProductInfo.Current,
            // which holds the profile of the last constructed factory, not this factory's field.
            var window = new MigratorWindow(RFResourcesProductInfo.Current.ComplianceRegion);
            ElementHost.EnableModelessKeyboardInterop(window);

            window.ProductCodeAsInt = (int)RFResourcesProductInfo.Current.ProductCode;
            window.ProductComplianceRegion = RFResourcesProductInfo.Current.ComplianceRegion;
            window.RefreshNoteText();

            // The modal path shows the window in the taskbar, centres it on screen and blocks
            // until it closes; the modeless path returns at once.
            if(showAsDialog)
                {
                    window.ShowInTaskbar = true;
                    window.WindowStartupLocation = WindowStartupLocation.CenterScreen;                    
                    window.ShowDialog();
                }
            else
            {
                window.Show();
            }                
        }

        #endregion
        #region Implemented Members of VALNEVIK.Huxley.API.FormTemplates.IFormsFactory

        /// <summary>
        /// Last error message.
        /// </summary>
        public string LastErrorMessage { get; private set; }

        /// <summary>
        /// Occurs when [PDF generated].
        /// </summary>
        public event EventHandler<PdfGeneratedEventArgs> PdfGenerated;
        
        /// <summary>
        /// Start generating of form as Pdf document. If you need to receive result when document will be generated
        /// you could subscribe of event <c>PdfGenerated</c>.
        /// </summary>
        /// <param name="formDefinition">The form definition.</param>
        /// <param name="formsParams">The data forms params.</param>
        /// <param name="pdfFileName">The Generated form will be saved in the file which path defined by this parameter.</param>
        public bool StartGeneratePdfForm(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, string pdfFileName)
        {
            // Returns false with LastErrorMessage set when PDF export is disabled. This is the
            // only place LastErrorMessage is assigned, and it is never cleared.
            if (!ExportManager.Instance.IsExportToPdfEnabled)
            {
                LastErrorMessage = "PDF generation is not enabled.";
                return false;
            }

            // A job ticket carrying the file name routes the private PrintForms into the PDF
            // branch of DoPrintFormsAsync.
            var jobTicket = new JobTicket(pdfFileName);
            this.PrintForms(formDefinition, formsParams, jobTicket, null);
            // True only means the request passed the export check. The work runs synchronously
            // before this returns, and its result arrives through PdfGenerated. Empty parameters
            // or an invalid definition end earlier and raise no PdfGenerated.
            return true;
        }

        #endregion
    }
}
