// Stand-in for the host form library's view-model bases. A form workspace knows its template, the
// record it prints and the tables added to its design; it prints a page a copy with the template,
// the company, the record and the tables, and saves its design as a custom form of the company
// file. Its data view model fetches the records from the company file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Xml.Linq;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.DataViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates.Views;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.Documents;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Data.Models.FormsDataModels.Base;
using VALNEVIK.Huxley.RF.Forms.Views.Base;
using VALNEVIK.Huxley.RF.Forms.ViewModels;

namespace VALNEVIK.Huxley.RF.Forms.ViewModels.Base
{
    public abstract class FormWorkspaceViewModel<TView, TDataViewModel> : IFormWorkspaceViewModel, IFormDesign, IPrintPageSize
        where TView : class, IFormView
        where TDataViewModel : class, IFormDataViewModel
    {
        private string _customName;
        private TView _view;
        private RFPrintView _printView;

        protected FormWorkspaceViewModel(RFDataParameterCollection dataParams, FormTemplateType formTemplate)
        {
            DataParameters = dataParams;
            FormTemplate = formTemplate;
            TemplateDefinition = new FormTemplateDefinition(formTemplate);
            DataViewModel = (TDataViewModel)Activator.CreateInstance(typeof(TDataViewModel));
        }

        public RFDataParameterCollection DataParameters { get; }

        public IRFCompanyDataContext Context { get; set; }

        public FormTemplateType FormTemplate { get; }

        public FormTemplateDefinition TemplateDefinition { get; set; }

        public string Name => CustomName;

        public string Description => CustomDescription;

        /// <summary>
        /// The name the form was saved under; the template's name for a form not saved yet.
        /// </summary>
        public string CustomName
        {
            get { return _customName ?? GetTemplateInfo()?.FormTemplateDisplayName; }
            set { _customName = value; }
        }

        public string CustomDescription { get; set; }

        public bool IsCustom => _customName != null;

        public string CompanyFileDisplayName { get; set; }

        public TDataViewModel DataViewModel { get; }

        object IFormWorkspaceViewModel.DataViewModel => DataViewModel;

        public List<string> Tables { get; } = new List<string>();

        public ViewMode ViewMode { get; private set; }

        public System.Printing.PageMediaSize PageSize { get; set; }

        public event EventHandler CustomFormSaved;

        public IRFView View => _view ?? (_view = (TView)CreateView());

        public IRFView PrintView => _printView ?? (_printView = new RFPrintView());

        protected virtual IFormView CreateView()
        {
            return new FormView(this);
        }

        public FormTemplateInfo GetTemplateInfo()
        {
            return FormTypesUtil.GetFormTemplateInfo(FormTemplate);
        }

        public void SetViewMode(ViewMode viewMode)
        {
            ViewMode = viewMode;
        }

        public void ShowPreview()
        {
            ShowPreview(ViewMode.PrintView);
        }

        public void ShowPreview(ViewMode viewMode)
        {
            SetViewMode(viewMode);
            ((RFPrintView)PrintView).Document = GetPrintViewDocument();
        }

        /// <summary>
        /// Shows the record in the form's view.
        /// </summary>
        public void Bind()
        {
            if (_view != null)
            {
                ShowInView();
            }
        }

        private void ShowInView()
        {
            ((FormView)(object)_view).Show(this);
        }

        public FixedDocument GetPrintViewDocument()
        {
            return GetPrintViewDocument(1);
        }

        /// <summary>
        /// A form of one cell is copied by the print ticket; a sheet of cells repeats the record.
        /// </summary>
        public FixedDocument GetPrintViewDocument(int copies)
        {
            return GetPrintViewDocument(((FormView)View).IsMultiCellView ? copies : 1, new[] { this });
        }

        /// <summary>
        /// A sheet of labels: each page holds as many records as the first form's view has cells,
        /// and each record is repeated for every copy.
        /// </summary>
        public static FixedDocument GetPrintViewDocument(int copies, IEnumerable<IFormWorkspaceViewModel> workspaceViewModels)
        {
            var workspaces = workspaceViewModels.SelectMany(w => Enumerable.Repeat(w, copies)).ToList();
            var firstView = (FormView)workspaces.First().View;
            var cells = firstView.Rows * firstView.Columns;
            var document = new FixedDocument();
            for (var start = 0; start < workspaces.Count; start += cells)
            {
                var sheet = new UniformGrid { Rows = firstView.Rows, Columns = firstView.Columns };
                foreach (var workspace in workspaces.Skip(start).Take(cells))
                {
                    sheet.Children.Add(FormView.Content(workspace));
                }

                RFPrintPage.AddPage(document, new RFPrintPage(sheet, RFPrintPage.SizeOf(((IPrintPageSize)workspaces.First()).PageSize)));
            }

            return document;
        }

        public void InsertTable(TableInfo table)
        {
            Tables.Add(table.DisplayName);
            Bind();
        }

        public void Save(Stream stream)
        {
            var design = new XElement("form",
                new XAttribute("workspace", GetType().AssemblyQualifiedName),
                new XAttribute("name", CustomName),
                new XAttribute("description", CustomDescription ?? string.Empty),
                Tables.Select(t => new XElement("table", t)));
            design.Save(stream);
            new FormDataModelRepository(Context).SaveCustomForm(new CustomForm
            {
                FormName = CustomName,
                Description = CustomDescription,
                FormCategory = (int?)GetTemplateInfo()?.Category,
                FormSubCategory = (int)FormTemplate,
                FormData = Encoding(design)
            });
            CustomFormSaved?.Invoke(this, EventArgs.Empty);
        }

        public void Load(Stream stream)
        {
            var design = XElement.Load(stream);
            CustomName = (string)design.Attribute("name");
            CustomDescription = (string)design.Attribute("description");
            Tables.Clear();
            Tables.AddRange(design.Elements("table").Select(t => t.Value));
        }

        private static byte[] Encoding(XElement design)
        {
            using (var stream = new MemoryStream())
            {
                design.Save(stream);
                return stream.ToArray();
            }
        }
    }

    public abstract class ChequeWorkspaceViewModel<TView, TDataViewModel> : FormWorkspaceViewModel<TView, TDataViewModel>, IChequeWorkspaceViewModel
        where TView : class, IFormView
        where TDataViewModel : class, IFormDataViewModel
    {
        protected ChequeWorkspaceViewModel(RFDataParameterCollection dataParams, FormTemplateType formTemplate)
            : base(dataParams, formTemplate)
        {
        }

        protected override IFormView CreateView()
        {
            return new Views.Cheque.ChequeView(this);
        }

        public void SetChequeLayout(int layout)
        {
            ((Views.Cheque.ChequeViewBase)View).Layout = layout;
        }
    }

    /// <summary>
    /// The data of a form: the record it shows, fetched from the company file by record id.
    /// </summary>
    public abstract class FormDataViewModel : IFormDataViewModel, IFormDataProvider
    {
        public IRFCompanyDataContext Context { get; set; }

        public FormBaseModel CurrentDataModel { get; private set; }

        public Type DataModelType => typeof(FormBaseModel);

        public ViewMode Mode { get; set; }

        public void SetDataModel(object model)
        {
            CurrentDataModel = model as FormBaseModel;
        }

        /// <summary>
        /// A model for each record asked for that the company file holds.
        /// </summary>
        public IEnumerable<object> GetDataModels(List<FormDataParams> formDataParams)
        {
            var records = new FormDataModelRepository(Context).GetRecords(formDataParams.Select(p => p.RecordId));
            return formDataParams.Select(p => records.FirstOrDefault(r => r.Id == p.RecordId)).Where(r => r != null).ToList();
        }
    }
}

namespace VALNEVIK.Huxley.RF.Forms.ViewModels
{
    /// <summary>
    /// The tables added to a form's design.
    /// </summary>
    internal interface IFormDesign
    {
        List<string> Tables { get; }

        ViewMode ViewMode { get; }

        void InsertTable(TableInfo table);
    }

    public class TableInfo
    {
        public string DisplayName { get; set; }

        public bool IsRestricted { get; set; }
    }

    public static class DataModelsUtil
    {
        /// <summary>
        /// The tables a form can show: the lists its record type holds.
        /// </summary>
        public static IEnumerable<TableInfo> GetTableInfos(IRFCompanyDataContext context, FormTemplateType formTemplate, Type dataModelType)
        {
            return dataModelType.GetProperties()
                .Where(p => p.PropertyType != typeof(string) && typeof(System.Collections.IEnumerable).IsAssignableFrom(p.PropertyType))
                .Select(p => new TableInfo { DisplayName = p.Name })
                .ToList();
        }
    }
}
