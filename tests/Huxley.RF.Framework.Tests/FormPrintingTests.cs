/*
 * Follows print requests through to form view models. GetFormData fetches one model per requested
 * record from the company file, requests are split into fixed-size chunks, models are put back
 * into request order, and GetFormWorkspaceViewModel binds a template, a record and an optional
 * saved custom design to a workspace. Each test builds its own company through Host.Company, so
 * records and forms it adds stay in that company. The last test covers
 * PrintHelper.ValidatePayeeNumber, which returns whether a form's payee-number check passes for
 * the company.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.DataViewModels;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Data.Models.FormsDataModels.Base;
using VALNEVIK.Huxley.RF.Framework.Forms;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Base;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class FormPrintingTests
    {
        /// <summary>
        /// The base plain-paper item invoice template, shared by the tests that only need a
        /// template type.
        /// </summary>
        private static readonly FormTemplateDefinition Invoice = new FormTemplateDefinition(FormTemplateType.ItemPlainPaperInvoice);

        [Fact]
        public void EachRecordToPrintGetsItsModelFromTheCompanyFile()
        {
            var company = Host.Company();
            // Only record 17 is added, so of the 23 ids requested below just one exists in the
            // company file.
            company.Update(records => records.Root.Add(new System.Xml.Linq.XElement("record", new System.Xml.Linq.XAttribute("id", 17), "Invoice 00000017")));
            var parameters = Enumerable.Range(1, 23).Select(id => new FormPrintingParams(id)).ToList();

            var models = FormWorkspaceHelper.GetFormData(company, Invoice, parameters);

            // A record the company file does not hold gets no model.
            var model = Assert.Single(models);
            Assert.Equal(17, model.Key.RecordId);
            Assert.Equal("Invoice 00000017", model.Value.ToString());
        }

        [Fact]
        public void ABatchSplitsIntoChunksOfTen()
        {
            // 23 items split by the batch size of 10 give 10, 10 and 3, and the third chunk starts
            // at item 21.
            var chunks = Enumerable.Range(1, 23).ToList().SplitInto(FormWorkspaceHelper.numOfFormsPerBatch);

            Assert.Equal(new[] { 10, 10, 3 }, chunks.Select(c => c.Count));
            Assert.Equal(21, chunks[2].First());
        }

        [Fact]
        public void ModelsAreReorderedToTheOrderTheRecordsWereAskedFor()
        {
            var byId = new[] { 1, 2, 3, 4 }.ToDictionary(id => (FormDataParams)new FormPrintingParams(id), id => (object)new FormBaseModel { Id = id });

            // The factory derives from a WPF class that tests cannot name, so its method is called by
            // reflection.
            var ordered = (IDictionary<FormDataParams, object>)typeof(FormsFactory).GetMethod("OrderModelsFromInputOrder").Invoke(null, new object[] { new[] { 3, 1, 3, 2 }, byId });

            // The requested order 3, 1, 3, 2 keeps each id once at its first place and drops 4,
            // which was never asked for, giving 3, 1, 2.
            Assert.Equal(new[] { 3, 1, 2 }, ordered.Keys.Select(k => k.RecordId));
        }

        [Fact]
        public void AFormForARecordIsBoundToItAndToTheCompany()
        {
            var company = Host.Company();
            var record = new FormBaseModel { Id = 5 };

            // A record and its parameters with no custom design give the concrete workspace for
            // the template type, bound to the company and holding the record as its current model.
            var workspace = FormWorkspaceHelper.GetFormWorkspaceViewModel(Invoice, new FormPrintingParams(5), record, null, company);

            Assert.IsType<VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Item.ItemPlainPaperInvoiceWorkspaceViewModel>(workspace);
            Assert.Same(company, workspace.Context);
            Assert.Same(record, ((IFormDataViewModel)workspace.DataViewModel).CurrentDataModel);
        }

        [Fact]
        public void ASavedCustomFormReopensWithItsDesign()
        {
            var company = Host.Company();
            // Null parameters, record and custom form give a workspace for designing the template.
            var designed = FormWorkspaceHelper.GetFormWorkspaceViewModel(Invoice, null, null, null, company);
            designed.CustomName = "Invoice with lines";
            ((FormWorkspaceViewModel<VALNEVIK.Huxley.RF.API.FormTemplates.Views.IFormView, VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Item.ItemPlainPaperInvoiceDataViewModel>)designed).Tables.Add("Lines");
            // The stream is not read again; the reopen below looks the design up by name through
            // GetCustomForm on the same company.
            designed.Save(new MemoryStream());
            var custom = new FormTemplateDefinition(FormTemplateType.ItemPlainPaperInvoice, "Invoice with lines", null);

            // Passing the saved design as the custom form marks the workspace as custom and brings
            // back its name and tables.
            var reopened = FormWorkspaceHelper.GetFormWorkspaceViewModel(custom, null, null, FormWorkspaceHelper.GetCustomForm(company, custom), company);

            Assert.True(reopened.IsCustom);
            Assert.Equal("Invoice with lines", reopened.CustomName);
            Assert.Equal(new[] { "Lines" }, ((FormWorkspaceViewModel<VALNEVIK.Huxley.RF.API.FormTemplates.Views.IFormView, VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Item.ItemPlainPaperInvoiceDataViewModel>)reopened).Tables);
        }

        [Theory]
        [InlineData(ComplianceRegion.NewZealand, FormTemplateType.ItemMPoweredTaxExclusiveInvoice, null, false, true)]
        [InlineData(ComplianceRegion.Australia, FormTemplateType.ItemPlainPaperInvoice, null, false, true)]
        [InlineData(ComplianceRegion.Australia, FormTemplateType.ItemMPoweredTaxExclusiveInvoice, "12345", false, true)]
        [InlineData(ComplianceRegion.Australia, FormTemplateType.ItemMPoweredTaxExclusiveInvoice, "12345", true, false)]
        public void OnlyAustralianMPoweredFormsNeedAPayeeNumber(ComplianceRegion region, FormTemplateType form, string payeeNumber, bool companyInfoShown, bool valid)
        {
            var company = Host.Company(ProductCode.Premier, region);
            // SetElementValue with null removes the element, so the null cases run with no payee
            // number stored.
            company.Update(records => records.Root.SetElementValue("payeenumber", payeeNumber));
            var reminded = false;

            // Both flags go by reference; with a payee number present, the Australian MPowered
            // form passes while the company-info flag is false and fails once it is true.
            Assert.Equal(valid, PrintHelper.ValidatePayeeNumber(new FormTemplateDefinition(form), company, ref reminded, ref companyInfoShown));
        }
    }
}
