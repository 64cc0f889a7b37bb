// Stand-in for the host's form contracts: the forms factory, form workspaces, their data view
// models and views. They sit beside the stand-ins that implement them, as .NET loads a class only
// when the WPF types of the members it implements need not be resolved across assemblies.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Documents;
using VALNEVIK.Huxley.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates.Parameters.Invoices;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Data.Models.FormsDataModels.Base;

namespace VALNEVIK.Huxley.RF.API.FormTemplates
{
    public interface IFormsFactory : IDisposable
    {
        IRFCompanyDataContext CompanyDataContext { get; }

        bool IsReadOnly { get; }

        string LastErrorMessage { get; }

        event EventHandler PrintingCompleted;

        event EventHandler CustomFormSaved;

        event EventHandler<PdfGeneratedEventArgs> PdfGenerated;

        void Clean();

        IEnumerable<FormTemplateDefinition> GetAllFormTemplateDefinitions();

        IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category);

        IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(FormCategories category, FormSubCategories subCategory);

        IEnumerable<FormTemplateDefinition> GetFormTemplateDefinitions(IEnumerable<FormTemplatePair> templates);

        void PrintForms(IDictionary<FormTemplateDefinition, IEnumerable<FormPrintingParams>> formParamsBatch);

        void PrintForms(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, FixedDocument fixedDocument);

        void PrintForms(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, Func<IFormWorkspaceViewModel, string> getOrderKey = null);

        void PrintAlignmentForm(FormTemplateDefinition formDefinition, FormPrintingParams printingParams = null);

        void PrintInvoices(FormTemplateDefinition invoiceTemplate, IEnumerable<FormInvoiceParams> invoiceParameters);

        void PrintInvoicePackingSlips(FormTemplateDefinition invoicePackingSlipTemplate, IEnumerable<FormPackingSlipParams> packingSlipParameters);

        void PrintInvoiceLabels(FormTemplateDefinition invoiceLabelTemplate, IEnumerable<FormPackingSlipParams> labelParameters);

        bool StartGeneratePdfForm(FormTemplateDefinition formDefinition, IEnumerable<FormPrintingParams> formsParams, string pdfFileName);

        void ShowFormPreview(FormTemplateDefinition formDefinition, RFDataParameterCollection param, FixedDocument fixedDocument = null, Action onPrintCompleted = null);

        FixedDocument GetFixedDocument(FormTemplateDefinition formDefinition, RFDataParameterCollection param);

        void ShowFormsSelectionDialog();

        void ShowFormSelectionWindow(bool showDialog = false, int ownerHandle = 0);

        void PrepareFormSelectionUserControlForWinForms(System.Windows.Forms.IContainerControl container);

        void PrepareFormSelectionUserControlForWinForms(System.Windows.Forms.IContainerControl container, FormCategories selectedFormGroup);

        void CustomiseForm(FormTemplateDefinition formDefinition, bool showAsDialog = false);

        void CustomiseFormNew(FormTemplateDefinition formDefinition, bool showAsDialog = false);

        void ShowFormMigrationWindow(bool showAsDialog);
    }
}

namespace VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel
{
    public interface IFormWorkspaceViewModel : IRFWorkspaceViewModel
    {
        IRFCompanyDataContext Context { get; set; }

        FormTemplateType FormTemplate { get; }

        FormTemplateDefinition TemplateDefinition { get; set; }

        string Name { get; }

        string Description { get; }

        string CustomDescription { get; set; }

        bool IsCustom { get; }

        object DataViewModel { get; }

        event EventHandler CustomFormSaved;

        FormTemplateInfo GetTemplateInfo();

        void Bind();

        FixedDocument GetPrintViewDocument();

        FixedDocument GetPrintViewDocument(int copies);

        /// <summary>
        /// Saves the form's design as a custom form of the company file, and writes it to the stream.
        /// </summary>
        void Save(Stream stream);

        void Load(Stream stream);
    }

    public interface IChequeWorkspaceViewModel
    {
        void SetChequeLayout(int layout);
    }
}

namespace VALNEVIK.Huxley.RF.API.FormTemplates.DataViewModels
{
    public interface IFormDataViewModel
    {
        FormBaseModel CurrentDataModel { get; }

        Type DataModelType { get; }

        ViewMode Mode { get; set; }

        void SetDataModel(object model);
    }

    /// <summary>
    /// Fetches the records that forms print.
    /// </summary>
    public interface IFormDataProvider
    {
        /// <summary>
        /// The company file the records are fetched from.
        /// </summary>
        IRFCompanyDataContext Context { get; set; }

        IEnumerable<object> GetDataModels(List<FormDataParams> formDataParams);
    }
}

namespace VALNEVIK.Huxley.RF.API.FormTemplates.Views
{
    public interface IFormView : IRFView
    {
        bool IsMultiCellView { get; }
    }

    public interface IHasFormRibbonOptions
    {
        UIElement FormRibbonOptionUI { get; }
    }
}
