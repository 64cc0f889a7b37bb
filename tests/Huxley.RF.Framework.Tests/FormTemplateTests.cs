/*
 * Checks how form templates are listed and hidden. FormVisibility takes a product profile and
 * hides categories, subcategories and template types. FormTemplateHelper and the forms factory
 * list the base templates that stay visible, together with the custom forms saved to the company
 * through FormDataModelRepository. CompanyDefaultForms maps a category and subcategory to a
 * default form type, and that type to its stored name. Custom forms are saved before each listing,
 * since the listings read them from the company.
 */
using System.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Framework.Forms;
using VALNEVIK.Huxley.UI.API.Base;
using Xunit;

namespace VALNEVIK.Huxley.RF.Framework.Tests
{
    public class FormTemplateTests
    {
        [Fact]
        public void TheFactoryListsTheVisibleTemplatesAndTheCompanysCustomForms()
        {
            var company = Host.Company(ProductCode.Premier, ComplianceRegion.AU);
            new FormDataModelRepository(company).SaveCustomForm(new CustomForm
            {
                FormName = "My invoice",
                FormCategory = (int)FormCategories.SalesInvoices,
                FormSubCategory = (int)FormTemplateType.ItemPlainPaperInvoice
            });
            // This form has no subcategory and so no template type, and the listing below is
            // expected to leave it out.
            new FormDataModelRepository(company).SaveCustomForm(new CustomForm { FormName = "No template", FormCategory = (int)FormCategories.SalesInvoices });

            var forms = Host.FormsFactory(company).GetAllFormTemplateDefinitions().ToList();

            Assert.Contains(forms, f => f.IsBaseTemplate && f.TemplateType == FormTemplateType.ItemPlainPaperInvoice);
            // SalesQuote is hidden for this product code, as the visibility tests further down
            // also show.
            Assert.DoesNotContain(forms, f => f.TemplateType == FormTemplateType.SalesQuote);
            // Only the custom form with a template type appears, named as saved and typed by its
            // subcategory.
            var custom = Assert.Single(forms, f => !f.IsBaseTemplate);
            Assert.Equal("My invoice", custom.Name);
            Assert.Equal(FormTemplateType.ItemPlainPaperInvoice, custom.TemplateType);
        }

        [Fact]
        public void ASubCategoryListsItsTemplatesThenTheCustomFormsSavedFromThem()
        {
            var company = Host.Company(ProductCode.Premier, ComplianceRegion.AU);
            new FormDataModelRepository(company).SaveCustomForm(new CustomForm
            {
                FormName = "My invoice",
                FormCategory = (int)FormCategories.SalesInvoices,
                FormSubCategory = (int)FormTemplateType.ItemPlainPaperInvoice
            });

            // Asking for one category and subcategory returns only templates of that subcategory,
            // with the custom forms saved from them placed after the base templates.
            var forms = new FormTemplateHelper(company).GetFormTemplateDefinitions(FormCategories.SalesInvoices, FormSubCategories.InvoiceItem).ToList();

            Assert.All(forms, f => Assert.Equal(FormSubCategories.InvoiceItem, f.TemplateInfo.SubCategory));
            Assert.Equal("My invoice", forms.Last().Name);
            Assert.False(forms.Last().IsBaseTemplate);
        }

        [Fact]
        public void PairsCollectEachSubCategoryWithItsCustomForms()
        {
            var company = Host.Company(ProductCode.Premier, ComplianceRegion.AU);
            new FormDataModelRepository(company).SaveCustomForm(new CustomForm
            {
                FormName = "Cheque A",
                FormCategory = (int)FormCategories.Cheques,
                FormSubCategory = (int)FormTemplateType.LaserCheque
            });
            new FormDataModelRepository(company).SaveCustomForm(new CustomForm
            {
                FormName = "My receipt",
                FormCategory = (int)FormCategories.Receipts,
                FormSubCategory = (int)FormTemplateType.PlainpaperReceipt
            });
            // Receipts use SubCategory None, and the check below still expects the plain-paper
            // receipt template to be listed for them.
            var pairs = new[]
            {
                new FormTemplatePair { Category = FormCategories.Cheques, SubCategory = FormSubCategories.BankCheques },
                new FormTemplatePair { Category = FormCategories.Receipts, SubCategory = FormSubCategories.None },
                new FormTemplatePair { Category = FormCategories.MailingLabels, SubCategory = FormSubCategories.None }
            };

            var forms = new FormTemplateHelper(company).GetFormTemplateDefinitions(pairs).ToList();

            // Each custom form is expected exactly once, so collecting by pairs must not add a
            // form a second time.
            Assert.Equal(1, forms.Count(f => f.Name == "Cheque A"));
            Assert.Equal(1, forms.Count(f => f.Name == "My receipt"));
            Assert.Contains(forms, f => f.TemplateType == FormTemplateType.PlainpaperReceipt);
        }

        [Fact]
        public void TheOnlineEditionSeesNoPurchasesOrSystemForms()
        {
            var visibility = new FormVisibility(new UIProductProfile(ProductCode.AccountOnline, ComplianceRegion.AU));

            // Hiding a category also hides its subcategories and template types, so the remittance
            // subcategory and its form are hidden too.
            Assert.False(visibility.IsVisible(FormCategories.PurchasesTransactionForms));
            Assert.False(visibility.IsVisible(FormSubCategories.Remittance));
            Assert.False(visibility.IsVisible(FormTemplateType.AppPaymentRemittance));
            Assert.True(visibility.IsVisible(FormCategories.SalesInvoices));
        }

        [Fact]
        public void ExcludedCategoriesTakeTheirSubCategoriesAndFormsWithThem()
        {
            var visibility = new FormVisibility(new UIProductProfile(ProductCode.Premier, ComplianceRegion.AU));

            Assert.False(visibility.IsVisible(FormCategories.SystemFormats));
            // Quotes and SalesQuote are hidden for this product code, while the product code on
            // the last line does show the quote template.
            Assert.False(visibility.IsVisible(FormSubCategories.Quotes));
            Assert.False(visibility.IsVisible(FormTemplateType.SalesQuote));
            Assert.True(new FormVisibility(new UIProductProfile(ProductCode.VALNEVIKBusiness, ComplianceRegion.AU)).IsVisible(FormTemplateType.SalesQuote));
        }

        [Fact]
        public void AnExcludedSubCategoryListsNothing()
        {
            var company = Host.Company(ProductCode.AccountOnline, ComplianceRegion.AU);

            // The online edition hides Remittance, so the listing is empty rather than failing.
            Assert.Empty(new FormTemplateHelper(company).GetFormTemplateDefinitions(FormCategories.RemittanceAdvice, FormSubCategories.Remittance));
        }

        [Fact]
        public void DefaultFormsAreFoundFromTheSubCategory()
        {
            var type = CompanyDefaultForms.GetCompanyDefaultFormTypeByFormCategories(FormCategories.SalesInvoices, FormSubCategories.Invoices);

            // The name comes back exactly as stored, padding included.
            Assert.Equal("INCSIPLN-2009         Tax Inclusive Plain Paper Inv", CompanyDefaultForms.GetCompanyDefaultFormNameByType(type.Value));
            // Receipts with no subcategory have no default form and give null.
            Assert.Null(CompanyDefaultForms.GetCompanyDefaultFormTypeByFormCategories(FormCategories.Receipts, FormSubCategories.None));
            // A type with no entry throws KeyNotFoundException rather than returning null or a
            // default.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => CompanyDefaultForms.GetCompanyDefaultFormNameByType(Huxley.API.Enums.CompanyDefaultFormType.IncIPPLN + 100));
        }
    }
}
