/*
 * Shows the available form templates as radio buttons, grouped into tabs and panels by category
 * and subcategory, so the user can pick one and open it for customisation. The constructor reads
 * the factory's visibility settings once. From them it collapses tabs and headers and records
 * flags that later decide which panels get filled. On first load, and again after each custom form
 * save that the factory reports, the full template list is fetched into _formsList and every
 * category's panels are rebuilt from it. A selection from the description control enables
 * Customise, which hands that definition back to the factory; switching tabs disables the button
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.Forms;
using VALNEVIK.Huxley.RF.Framework.Forms.FormSelection;
using VALNEVIK.Huxley.RF.Framework.Reports;
using RadioButton = System.Windows.Controls.RadioButton;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public partial class FormSelectionUserControl : UserControl, IRFReportIndexControl
    {
        /// <summary>
        /// Pay slip templates whose display name equals this exact string are left out of the pay
        /// slip panel; the comparison is ordinal and case-sensitive.
        /// </summary>
        private const string PaySlipFieldList = "Pay Slip MYOBB 14f725cd-3804-474f-baad-8a3b6505c82f";

        /// <summary>
        /// These flags start as true, but the constructor overwrites each one from FormVisibility.
        /// Being readonly, they stay fixed after construction. A false flag both collapses the
        /// matching tab or header and skips filling its panel.
        /// </summary>
        private readonly bool _includeRemittanceAdvice_PayBills = true;
        private readonly bool _includePurchaseOrder = true;
        private readonly bool _includeInvoice_Label_TimeBilling = true;
        private readonly bool _includeInvoice_TimeBilling = true;
        private readonly bool _includePaySlip = true;
        private readonly bool _includePayCheques = true;

        /// <summary>
        /// Loaded can be raised more than once for the same control, so this flag limits the
        /// automatic fetch to the first load; later refreshes come only through OnCustomFormSaved.
        /// </summary>
        private bool _hasLoadedForms = false;
        /// <summary>
        /// Holds the template last reported by the description control; while it is null, Customise
        /// does nothing.
        /// </summary>
        private FormTemplateDefinition _selectedFormDef = null;
        /// <summary>
        /// Snapshot from the last full reload, shared by every category pass; it stays null until
        /// the first reload.
        /// </summary>
        private IEnumerable<FormTemplateDefinition> _formsList = null;

        internal FormSelectionUserControl(FormsFactory formFactory)
        {
            this.InitializeComponent();
            this.FormFactory = formFactory;
            // Every saved custom form now rebuilds all panels through OnCustomFormSaved; the
            // handler is not removed anywhere in this class.
            this.FormFactory.CustomFormSaved += this.OnCustomFormSaved;
            FormVisibility visibility = this.FormFactory.FormVisibility;
            // The packing slip settings only hide these headers; their panels are still filled in
            // the SalesInvoices case regardless of visibility.
            this.hdrPackingSlipsService.Visibility = visibility.IsVisible(FormSubCategories.PackingSlipService) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            this.hdrPackingSlipsItem.Visibility = visibility.IsVisible(FormSubCategories.PackingSlipItem) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed; ;
            this.hdrPackingSlipsProf.Visibility = visibility.IsVisible(FormSubCategories.PackingSlipProfessional) ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;             

            // Each flag is set here before any loading happens, because loading is deferred to the
            // Loaded event hooked at the end of the constructor.
            _includePaySlip = visibility.IsVisible(FormCategories.PaySlip);
            if (!_includePaySlip)
                tabPaySlip.Visibility = System.Windows.Visibility.Collapsed;

            _includePayCheques = visibility.IsVisible(FormCategories.PayCheques);
            if (!_includePayCheques)
                tabPayCheques.Visibility = System.Windows.Visibility.Collapsed;

            _includeInvoice_Label_TimeBilling = visibility.IsVisible(FormSubCategories.TimeBilling_Label);
            if (!_includeInvoice_Label_TimeBilling)
                hdrTimeBillingLabel.Visibility = System.Windows.Visibility.Collapsed;

            _includeInvoice_TimeBilling = visibility.IsVisible(FormSubCategories.TimeBilling_Invoice);
            if (!_includeInvoice_TimeBilling)
                hdrTimeBillingInvoices.Visibility = System.Windows.Visibility.Collapsed;

            _includePurchaseOrder = visibility.IsVisible(FormCategories.PurchaseOrder);
            if (!_includePurchaseOrder)
                tabPurchaseOrder.Visibility = System.Windows.Visibility.Collapsed;

            _includeRemittanceAdvice_PayBills = visibility.IsVisible(FormSubCategories.Remittance_Advice_Pay_Bills);
            if (!_includeRemittanceAdvice_PayBills)
                hdrRAPayBills.Visibility = System.Windows.Visibility.Collapsed;

            // Templates are not fetched in the constructor; the first fetch waits until the
            // control is loaded.
            this.Loaded += this.FormSelectionUserControlLoaded;
        }

        /// <summary>
        /// After a save the panels are rebuilt with new radio buttons, so the old selection no
        /// longer exists; clearing it and disabling Customise stops the button from acting on a
        /// stale definition.
        /// </summary>
        private void OnCustomFormSaved(object sender, EventArgs e)
        {
            ReloadItems();
            _selectedFormDef = null;
            btnCustomise.IsEnabled = false;
        }

        private void FormSelectionUserControlLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            if (_hasLoadedForms || this.FormFactory == null)
                return;

            ReloadItems();
            _hasLoadedForms = true;
        }

        /// <summary>
        /// Reloads the items from the form template definitions and populates the group.
        /// </summary>
        internal void ReloadItems()
        {
            if (this.FormFactory == null)
                return;

            // The Where queries in the per-category overload are lazy, so each panel's query
            // enumerates this stored sequence again when AddToPanel walks it.
            _formsList = this.FormFactory.GetAllFormTemplateDefinitions();
            // Each category writes only to its own panels, so the order does not matter; there is
            // no PayCheques pass because the Cheques pass also fills pnlPayCheques.
            this.ReloadItems(FormCategories.Cheques);
            this.ReloadItems(FormCategories.Receipts);
            this.ReloadItems(FormCategories.RemittanceAdvice);
            this.ReloadItems(FormCategories.SalesInvoices);
            this.ReloadItems(FormCategories.Statement);
            this.ReloadItems(FormCategories.PurchaseOrder);
            this.ReloadItems(FormCategories.PaySlip);
            this.ReloadItems(FormCategories.MailingLabels);
        }

        internal void ReloadItems(FormCategories category)
        {
            // Called before the parameterless overload has run, this does nothing because
            // _formsList is still null.
            if (this.FormFactory == null || _formsList == null)
                return;

            switch (category)
            {
                case FormCategories.Cheques:
                    var chequeForms = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.Cheques);
                    // The cheque query is turned into a list so that both the cheques panel and
                    // the pay cheques panel are built from one evaluated set.
                    var chequeFormsList = chequeForms as List<FormTemplateDefinition>
                                          ?? chequeForms.ToList();
                    AddToPanel(pnlCheques, chequeFormsList);
                    // The pay cheques tab reuses the cheque templates, so three Cheques templates
                    // give three radio buttons in each panel.
                    if (_includePayCheques)
                        AddToPanel(pnlPayCheques, chequeFormsList);
                    break;
                case FormCategories.Receipts:
                    var receiptForms = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.Receipts);
                    AddToPanel(this.pnlReceipts, receiptForms);
                    break;
                case FormCategories.RemittanceAdvice:
                    // When the flag is false, this panel is neither filled nor cleared, so it
                    // keeps whatever children it already had.
                    if (_includeRemittanceAdvice_PayBills)
                    {
                        var rAForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.RemittanceAdvice && f.TemplateInfo.SubCategory == FormSubCategories.Remittance_Advice_Pay_Bills);
                        AddToPanel(pnlRAPayBills, rAForm);
                    }

                    var rASpendMoneyForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.RemittanceAdvice && f.TemplateInfo.SubCategory == FormSubCategories.Remittance_AdvicePaySpendMoney);
                    AddToPanel(pnlRASpendMoney, rASpendMoneyForm);

                    var rACreditRefundForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.RemittanceAdvice && f.TemplateInfo.SubCategory == FormSubCategories.Remittance_AdvicePaySpendMoneyCreditSaleRefund);
                    AddToPanel(pnlRACreditRefund, rACreditRefundForm);
                    break;
                case FormCategories.SalesInvoices:
                    // Each sales invoice subcategory below has its own panel; a SalesInvoices
                    // template whose subcategory is not matched here appears in none of them.
                    var serviceInvoices = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.InvoiceService);
                    AddToPanel(pnlServiceInvoices, serviceInvoices);

                    var itemInvoices = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.InvoiceItem);
                    AddToPanel(pnlItemInvoices, itemInvoices);

                    var profInvoices = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.InvoiceProfessionalIndustry);
                    AddToPanel(pnlProfessionalInvoices, profInvoices);

                    // Filled only when the time billing invoice header is visible, mirroring the
                    // collapse done in the constructor.
                    if (_includeInvoice_TimeBilling)
                    {
                        var timeBillingInvoices = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.TimeBilling_Invoice);
                        AddToPanel(pnlTimeBillingInvoices, timeBillingInvoices);
                    }

                    var serviceLabel = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.Label_Delivery_Service);
                    AddToPanel(pnlServiceLabel, serviceLabel);

                    var itemLabel = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.Label_Delivery_Item);
                    AddToPanel(pnlItemLabel, itemLabel);

                    var professionalIndustryLabel = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.Label_Delivery_Professional);
                    AddToPanel(pnlProfessionalLabel, professionalIndustryLabel);

                    // Same rule for time billing labels: if the header is collapsed, the panel is
                    // skipped.
                    if (_includeInvoice_Label_TimeBilling)
                    {
                        var timeBillingLabel = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.TimeBilling_Label);
                        AddToPanel(pnlTimeBillingLabel, timeBillingLabel);
                    }

                    var serviceInvoicePackingSlip = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.PackingSlipService);
                    AddToPanel(pnlServicePackingSlip, serviceInvoicePackingSlip);

                    var itemInvoicePackingSlip = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.PackingSlipItem);
                    AddToPanel(pnlItemPackingSlip, itemInvoicePackingSlip);

                    var professionalInvoicePackingSlip = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.SalesInvoices && f.TemplateInfo.SubCategory == FormSubCategories.PackingSlipProfessional);
                    AddToPanel(pnlProfessionalPackingSlip, professionalInvoicePackingSlip);
                    break;
                case FormCategories.Statement:
                    var stmtInvoiceForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.Statement && f.TemplateInfo.SubCategory == FormSubCategories.StatementInvoice);
                    AddToPanel(pnlStmtInvoice, stmtInvoiceForm);

                    var stmtActivityForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.Statement && f.TemplateInfo.SubCategory == FormSubCategories.StatementActivity);
                    AddToPanel(pnlStmtActivity, stmtActivityForm);
                    break;
                case FormCategories.PurchaseOrder:
                    // If purchase orders are hidden, none of the three purchase order panels is
                    // touched.
                    if (_includePurchaseOrder)
                    {
                        var poServiceForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.PurchaseOrder && f.TemplateInfo.SubCategory == FormSubCategories.PurchaseOrderService);
                        AddToPanel(pnlPOService, poServiceForm);

                        var poItemForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.PurchaseOrder && f.TemplateInfo.SubCategory == FormSubCategories.PurchaseOrderItem);
                        AddToPanel(pnlPOItem, poItemForm);

                        var poProfessionalForm = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.PurchaseOrder && f.TemplateInfo.SubCategory == FormSubCategories.PurchaseOrderProfessional);
                        AddToPanel(pnlPOProfessional, poProfessionalForm);
                    }
                    break;
                case FormCategories.PaySlip:
                    if (_includePaySlip)
                    {
                        // Pay slip templates are filtered by category and by display name, but not
                        // by subcategory.
                        var payslipForms = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.PaySlip && f.TemplateInfo.FormTemplateDisplayName != PaySlipFieldList);
                        AddToPanel(pnlPaySlips, payslipForms);
                    }
                    break;
                case FormCategories.MailingLabels:
                    // Mailing labels have no visibility flag, so this panel is always filled.
                    var mailingLabelsForms = _formsList.Where(f => f.TemplateInfo.Category == FormCategories.MailingLabels);
                    AddToPanel(pnlMailingLabels, mailingLabelsForms);
                    break;
            }
        }

        /// <summary>
        /// Set once in the constructor; the null checks elsewhere return early if it is absent.
        /// </summary>
        private FormsFactory FormFactory { get; set; }

        /// <summary>
        /// Rebuilds a panel with one radio button per template, in the order of the sequence. A
        /// null container or null sequence leaves the panel unchanged, while an empty sequence
        /// leaves it empty.
        /// </summary>
        private static void AddToPanel(Panel container, IEnumerable<FormTemplateDefinition> forms)
        {
            if (container != null && forms != null)
            {
                //Empties the panel first
                container.Children.Clear();
                foreach (var form in forms)
                {
                    var radioButton = new FormSelectionRadioButton(form);
                    container.Children.Add(radioButton);
                }
            }
        }

        private void BtnCloseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no subscribers the click is ignored; the owner decides what closing means.
            if (this.ClosedClicked != null)
                this.ClosedClicked(this, EventArgs.Empty);
        }

        private void BtnCustomiseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            // Without a selection the click is ignored, even though the button should already be
            // disabled in that case.
            if (this._selectedFormDef != null)
                this.FormFactory.CustomiseForm(_selectedFormDef, false);
        }

        private void TabCtlFormGroupSelectionSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Disabling on tab change means Customise needs a new selection on the current tab.
            // _selectedFormDef itself is kept, but it cannot be used until the next selection
            // re-enables the button.
            if (this.btnCustomise != null)
                this.btnCustomise.IsEnabled = false;
        }

        private void UcFormDescriptionFormSelected(object sender, FormSelectedEventArgs e)
        {
            _selectedFormDef = e.FormDefinition;
            // A null definition in the event disables the button instead of enabling it.
            btnCustomise.IsEnabled = _selectedFormDef != null;
        }

        internal void ActivateFormCategoryTab(FormCategories selectedFormGroup)
        {
            // Maps a category to its tab; Cheques and any category not listed fall through to the
            // cheques tab.
            switch (selectedFormGroup)
            {
                case FormCategories.PayCheques:
                    tabPayCheques.IsSelected = true;
                    break;
                case FormCategories.SalesInvoices:
                    tabInvoices.IsSelected = true;
                    break;
                case FormCategories.Statement:
                    tabStatements.IsSelected = true;
                    break;
                case FormCategories.PurchaseOrder:
                    tabPurchaseOrder.IsSelected = true;
                    break;
                case FormCategories.Receipts:
                    tabReciepts.IsSelected = true;
                    break;
                case FormCategories.RemittanceAdvice:
                    tabRemittanceAdv.IsSelected = true;
                    break;
                case FormCategories.PaySlip:
                    tabPaySlip.IsSelected = true;
                    break;
                case FormCategories.MailingLabels:
                    tabLabels.IsSelected = true;
                    break;
                default:
                    tabCheques.IsSelected = true;
                    break;
            }
        }

        public event EventHandler ClosedClicked;

        private void HelpImageMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Simulates an F1 key press through Windows Forms SendKeys. The press goes to the
            // active window, so the help that appears is whatever that window does on F1.
            System.Windows.Forms.SendKeys.Send("{F1}");
        }
    }
}
