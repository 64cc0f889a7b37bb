/*
 * Maps each form template type to a workspace view model class, and uses that mapping two ways: to
 * load data models for a set of records, and to build a ready-to-use view model for one form. For
 * data, GetFormData resolves the view model type and takes the second type argument of its direct
 * base class as the data provider. It then feeds that provider the record parameters ten at a
 * time, pairing each returned model with the parameter whose RecordId matches its Id. For display,
 * GetFormWorkspaceViewModel either constructs the view model for a base template straight from a
 * switch, or builds one from a customized form found through GetCustomForm and then loads the
 * saved form bytes into it. The type switch and the constructor switch list the same template
 * cases, so a template added to only one of them would get data without a view model, or the
 * reverse. The only shared state is the batch-size constant.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VALNEVIK.Huxley.API.Entities;
using VALNEVIK.Huxley.RF.API.Core.Models;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using VALNEVIK.Huxley.RF.API.FormTemplates.DataViewModels;
using VALNEVIK.Huxley.RF.API.FormTemplates.Parameters.Cheques;
using VALNEVIK.Huxley.RF.API.FormTemplates.WorkspaceViewModel;
using VALNEVIK.Huxley.RF.Core.Presentation.Serialization;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Data.Models.FormsDataModels.Base;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.ContinuousFeedCheque;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.LaserCheque;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.Laserchq_2009;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Cheque.LaserPay_2009;
using VALNEVIK.Huxley.RF.Forms.ViewModels.ImportAssist;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Item;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Professional;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Service;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.TimeBilling;
using VALNEVIK.Huxley.RF.Forms.ViewModels.MailingLabels;
using VALNEVIK.Huxley.RF.Forms.ViewModels.NZ_GST;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Payroll;
using VALNEVIK.Huxley.RF.Forms.ViewModels.PurchaseOrders;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Receipts;
using VALNEVIK.Huxley.RF.Forms.ViewModels.RemittanceAdvice;
using VALNEVIK.Huxley.RF.Forms.ViewModels.Statements;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    /// <summary>
    /// Holds no mutable fields: every member is static and works only on its arguments plus the
    /// batch-size constant.
    /// </summary>
    public static class FormWorkspaceHelper
    {
        /// <summary>
        /// Batch size that GetFormData passes to GetDataModelByBatches, so a provider is asked for
        /// at most ten records per GetDataModels call; for 25 parameters that means three calls of
        /// 10, 10 and 5.
        /// </summary>
        internal const int numOfFormsPerBatch = 10;
        /// <summary>
        /// Get Form Models from customized DataModels
        /// </summary>
        /// <param name="formDefinition">Used to pick Form Models</param>
        /// <param name="formsParams">Forms Data parameters list</param>
        /// <returns>Returns the dictionary of the form data params and the model requested</returns>
        public static IDictionary<FormDataParams, object> GetFormData(IRFCompanyDataContext context, FormTemplateDefinition formDefinition, IEnumerable<FormDataParams> formsParams)
        {
            // Result map from each request parameter to its loaded model. It stays empty, not
            // null, when the template has no view model type, the provider cannot be created, or
            // nothing matches, so a missing key means no data for that record.
            Dictionary<FormDataParams, object> models = new Dictionary<FormDataParams, object>();
            // Reuses the caller's list when it already is a List instead of copying it. Batching
            // takes sublists with GetRange, which copies, so the removals inside
            // GetDataModelByBatches never shrink this list or the caller's.
            List<FormDataParams> paramsList = formsParams as List<FormDataParams> ?? formsParams.ToList();
            // Null for any template type absent from the type switch, in which case the method
            // falls straight through to return the empty map.
            Type viewModelType = GetFormWorkspaceViewModelType(formDefinition);
            if (viewModelType != null)
            {
                if (viewModelType.BaseType != null)
                {
                    // Only the direct base class is inspected. Its type argument array comes back
                    // empty when it is not a constructed generic type, so a view model deriving
                    // from a non-generic class, or with the provider further up the chain, is
                    // skipped and yields no data.
                    var genericArgs = viewModelType.BaseType.GetGenericArguments();
                    if(genericArgs.Length > 1)
                    {
                        // The lookup relies on the second type argument of the base class naming
                        // the data provider type; a base class with a single type argument is
                        // stopped by the length check above.
                        var providerType = genericArgs[1];
                        // Passing a literal null as the argument array makes Activator call the
                        // parameterless constructor, so the provider type needs one or this throws
                        // MissingMethodException. A type that can be created but does not
                        // implement IFormDataProvider fails the pattern and leaves the map empty.
                        if (Activator.CreateInstance(providerType, null) is IFormDataProvider provider)
                        {
                            // Set once before batching; every GetDataModels call below goes to
                            // this same provider instance, so all batches share this context.
                            provider.Context = context;
                            // A new provider is created on every GetFormData call, so nothing is
                            // carried from one call to the next.
                            GetDataModelByBatches(models, paramsList, provider, numOfFormsPerBatch);
                        }
                    }
                }
            }
            // The map holds only parameters whose record came back from the provider, so its count
            // can be smaller than the number of parameters passed in.
            return models;
        }

        /// <summary>
        /// Fills modelsDictionary in place, adding to whatever entries it already holds. Each batch
        /// goes to the provider separately, and the returned models are matched only against that
        /// batch's parameters, so a model whose Id belongs to a parameter in another batch is
        /// dropped.
        /// </summary>
        internal static void GetDataModelByBatches(Dictionary<FormDataParams, object> modelsDictionary, 
                                                    List<FormDataParams> paramsList,
                                                    IFormDataProvider provider,
                                                    int batchSize)
        {

            // An empty paramsList gives no batches and so no provider calls; a batchSize of zero
            // would divide by zero inside SplitInto.
            List<List<FormDataParams>> batches = SplitInto(paramsList, batchSize);
            // Batches are handled in order, one provider call each, with the next batch requested
            // only after the previous result has been paired.
            foreach (var batch in batches)
            {
                // A null result skips the batch, and its parameters simply get no entry in the
                // map.
                var eachResult = provider.GetDataModels(batch);
                if (eachResult != null)
                {
                    // Items that are not FormBaseModel are ignored, since pairing needs the Id
                    // read from FormBaseModel.
                    foreach (var model in eachResult.OfType<FormBaseModel>())
                    {
                        // Pairing is by RecordId against the model Id, and the first match wins.
                        // If a batch holds two parameters with the same RecordId, the first model
                        // with that Id goes to the first parameter; once that parameter is removed
                        // below, a second such model goes to the next one.
                        var param = batch.FirstOrDefault(p => p.RecordId == model.Id);
                        if (param != null)
                        {
                            // Dictionary.Add throws ArgumentException when an equal key is already
                            // present, for instance when the map passed in already holds this
                            // parameter.
                            modelsDictionary.Add(param, model);
                            // Remove after retrieval because if its not retreived then it may be from another type
                            // and we need to retrieve it from its own data param type
                            batch.Remove(param);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Extension on List&lt;T&gt; that cuts the list into consecutive chunks of at most size
        /// items, keeping their order. The chunk count is Count divided by size, rounded up in
        /// integer arithmetic: for 23 items and size 10, (23 + 10 - 1) / 10 = 3, giving GetRange(0,
        /// 10), GetRange(10, 10) and GetRange(20, Math.Min(10, 23 - 20)) = GetRange(20, 3). Each
        /// chunk is a new list, so changing it leaves the source untouched. An empty list gives (0
        /// + 9) / 10 = 0 chunks.
        /// </summary>
        internal static List<List<T>> SplitInto<T>(this List<T> list, int size)
        {
            return Enumerable.Range(0, (list.Count + size - 1) / size)
                .Select(index => list.GetRange(index * size, Math.Min(size, list.Count - index * size)))
                .ToList();
        }

        /// <summary>
        /// Lets GetFormData pass the whole definition. Only TemplateType is read, so base and
        /// customized forms of the same template share one view model type and therefore one data
        /// provider.
        /// </summary>
        static Type GetFormWorkspaceViewModelType(FormTemplateDefinition formDefinition)
        {
            return GetFormWorkspaceViewModelType(formDefinition.TemplateType);
        }
        
        /// <summary>
        /// Maps a template type to its view model class without creating an instance, for the
        /// reflection in GetFormData. Its cases mirror, value for value, the constructor switch in
        /// the private GetFormWorkspaceViewModel overload below.
        /// </summary>
        static Type GetFormWorkspaceViewModelType(FormTemplateType formTemplate)
        {
            // Group headings are only labels; several families appear in more than one place, and
            // the enum value alone decides which case matches.
            switch (formTemplate)
            {
                // Payroll
                case FormTemplateType.PaymentSummaryETP:
                    return typeof(PaymentSummaryEtpWorkspaceViewModel);
                case FormTemplateType.PaymentSummaryLH:
                    return typeof(PaymentSummaryLHWorkspaceViewModel);
                case FormTemplateType.PaymentSummaryFBT:
                    return typeof(PaymentSummaryFbtWorkspaceViewModel);
                case FormTemplateType.PaymentSummaryFBTAmended:
                    return typeof(PaymentSummaryFbtAmendedWorkspaceViewModel);
                case FormTemplateType.PaymentSummaryINB:
                    return typeof(PaymentSummaryINBWorkspaceViewModel);
                case FormTemplateType.PaymentSummaryINBAmended:
                    return typeof(PaymentSummaryINBAmendedWorkspaceViewModel);
                case FormTemplateType.PaymentSummaryETPAmended:
                    return typeof(PaymentSummaryEtpAmendedWorkspaceViewModel);
                case FormTemplateType.PaymentSummaryLHAmended:
                    return typeof(PaymentSummaryLHAmendedWorkspaceViewModel);
                case FormTemplateType.PaySlipSummary:
                    return typeof(PaySlipSummaryWorkspaceViewModel);
                // Invoice Item
                case FormTemplateType.ItemPrePrintedInvoice:
                    return typeof(ItemPrePrintedInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemPlainPaperInvoice:
                    return typeof(ItemPlainPaperInvoiceWorkspaceViewModel);
                case FormTemplateType.Item2UpShippingLabelInvoice:
                    return typeof(Item2UpShippingLabelInvoiceWorkspaceViewModel);
                case FormTemplateType.Item3UpShippingLabelInvoice:
                    return typeof(Item3UpShippingLabelInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemPrePrintedPackingSlipInvoice:
                    return typeof(ItemPrePrintedPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemPlainPaperPackingSlipInvoice:
                    return typeof(ItemPlainPaperPackingSlipInvoiceWorkspaceViewModel);
                // Invoice Service
                case FormTemplateType.Service2UpShippingLabelInvoice:
                    return typeof(Service2UpShippingLabelInvoiceWorkspaceViewModel);
                case FormTemplateType.Service3UpShippingLabelInvoice:
                    return typeof(Service3UpShippingLabelInvoiceWorkspaceViewModel);
                // Time Billing
                case FormTemplateType.TimeBillingPrePrintedInvoice:
                    return typeof(TimeBillingPrePrintedInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBillingPlainPaperInvoice:
                    return typeof(TimeBillingPlainPaperInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBilling2UpShippingLabelInvoice:
                    return typeof(TimeBilling2UpShippingLabelInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBilling3UpShippingLabelInvoice:
                    return typeof(TimeBilling3UpShippingLabelInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBillingMPoweredTaxExclusiveInvoice:
                    return typeof(TimeBillingMPoweredTaxExclusiveInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBillingMPoweredTaxInclusiveInvoice:
                    return typeof(TimeBillingMPoweredTaxInclusiveInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBillingTaxInclusivePrePrintedInvoice:
                    return typeof(TimeBillingTaxInclusivePrePrintedInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBillingTaxInclusivePlainPaperInvoice:
                    return typeof(TimeBillingTaxInclusivePlainPaperInvoiceWorkspaceViewModel);
                // Professional
                case FormTemplateType.Professional2UpShippingLabelInvoice:
                    return typeof(Professional2UpShippingLabelInvoiceWorkspaceViewModel);
                case FormTemplateType.Professional3UpShippingLabelInvoice:
                    return typeof(Professional3UpShippingLabelInvoiceWorkspaceViewModel);
                // AVERY Labels
                case FormTemplateType.Mailing2UpAvery1096Label:
                    return typeof(_2UpMailingLabelsWorkspaceViewModel);
                case FormTemplateType.Mailing3UpAvery1093Label:
                    return typeof(_3UpMailingLabelsWorkspaceViewModel);
                case FormTemplateType.MailingLabels2_x_7PerPage:
                    return typeof(MailingLabels2_x_7PerPageWorkspaceViewModel);
                case FormTemplateType.ShippingLabels2_x_4PerPage:
                    return typeof(ShippingLabels2_x_4PerPageWorkspaceViewModel);
                // Cheque
                case FormTemplateType.LaserCheque:
                    // Cheque templates resolve here like any other; the cheque layout step exists
                    // only on the custom-form path of GetFormWorkspaceViewModel.
                    return typeof(LaserChequeWorkspaceViewModel);
                case FormTemplateType.LaserCheque2009:
                    return typeof(LaserCheque2009WorkspaceViewModel);
                case FormTemplateType.LaserPayCheque2009:
                    return typeof(LaserPay2009WorkspaceViewModel);
                case FormTemplateType.ContinuousCheque:
                    return typeof(ContinuousFeedChequeWorkspaceViewModel);
                // Receipt
                case FormTemplateType.PrePrintedReceipt:
                    return typeof(PrePrintedReceiptWorkspaceViewModel);
                case FormTemplateType.PlainpaperReceipt:
                    return typeof(PlainPaperReceiptWorkspaceViewModel);
                // Statement Invoice
                case FormTemplateType.PrePrintedStatementInvoice:
                    return typeof(PrePrintedStatementInvoiceWorkspaceViewModel);
                case FormTemplateType.PlainPaperStatementInvoice:
                    return typeof(PlainPaperStatementInvoiceWorkspaceViewModel);
                case FormTemplateType.MPoweredStatementInvoice:
                    return typeof(MPoweredStatementInvoiceWorkspaceViewModel);
                // Statement Activity
                case FormTemplateType.PrePrintedStatementActivity:
                    return typeof(PrePrintedStatementActivityWorkspaceViewModel);
                case FormTemplateType.PlainPaperStatementActivity:
                    return typeof(PlainPaperStatementActivityWorkspaceViewModel);
                case FormTemplateType.MPoweredStatementActivity:
                    return typeof(MPoweredStatementActivityWorkspaceViewModel);
                // Remittance
                case FormTemplateType.RemittanceAdviceSpendMoney:
                    return typeof(RemittanceAdviceSpendMoneyWorkspaceViewModel);
                case FormTemplateType.RemittanceAdvicePayBills:
                    return typeof(RemittanceAdvicePayBillsWorkspaceViewModel);
                case FormTemplateType.RemittanceAdviceCreditRefunds:
                    return typeof (RemittanceAdviceCreditRefundsWorkspaceViewModel);
                // PurchaseOrder
                case FormTemplateType.ServicePrePrintedPurchaseOrder:
                    return typeof (ServicePrePrintedPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ProfessionalPlainPaperPurchaseOrder:
                    return typeof (ProfessionalPlainPaperPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ProfessionalPrePrintedPurchaseOrder:
                    return typeof (ProfessionalPrePrintedPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ProfessionalTaxInclusivePlainPaperPurchaseOrder:
                    return typeof (ProfessionalTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ProfessionalTaxInclusivePrePrintedPurchaseOrder:
                    return typeof (ProfessionalTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ServicePlainPaperPurchaseOrder:
                    return typeof (ServicePlainPaperPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ServiceTaxInclusivePrePrintedPurchaseOrder:
                    return typeof (ServiceTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ServiceTaxInclusivePlainPaperPurchaseOrder:
                    return typeof (ServiceTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel);
                // Invoice Service
                case FormTemplateType.ServicePlainPaperInvoice:
                    return typeof (ServicePlainPaperInvoiceWorkspaceViewModel);
                case FormTemplateType.ServicePrePrintedInvoice:
                    return typeof (ServicePrePrintedInvoiceWorkspaceViewModel);
                case FormTemplateType.ServicePrePrintedPackingSlipInvoice:
                    return typeof (ServicePrePrintedPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ServicePlainPaperPackingSlipInvoice:
                    return typeof (ServicePlainPaperPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ServiceTaxInclusivePlainPaperInvoice:
                    return typeof (ServiceTaxInclusivePlainPaperInvoiceWorkspaceViewModel);
                case FormTemplateType.ServiceTaxInclusivePrePrintedInvoice:
                    // Returns a class not named after its template, unlike its neighbours; the
                    // constructor switch builds the same class for this value, so a rename has to
                    // touch both switches.
                    return typeof (ServiceTaxInclusivePrePrintedWSVM);
                case FormTemplateType.ServiceTaxInclusivePlainPaperPackingSlipInvoice:
                    return typeof (ServiceTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ServiceTaxInclusivePrePrintedPackingSlipInvoice:
                    return typeof (ServiceTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ServiceMPoweredTaxExclusiveInvoice:
                    return typeof (ServiceMPoweredTaxExclusiveInvoiceWorkspaceViewModel);
                case FormTemplateType.ServiceMPoweredTaxInclusiveInvoice:
                    return typeof (ServiceMPoweredTaxInclusiveInvoiceWorkspaceViewModel);
                // Invoice Item
                case FormTemplateType.ItemTaxInclusivePlainPaperInvoice:
                    return typeof (ItemTaxInclusivePlainPaperInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemTaxInclusivePrePrintedInvoice:
                    return typeof (ItemTaxInclusivePrePrintedInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemTaxInclusivePlainPaperPackingSlipInvoice:
                    return typeof (ItemTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemTaxInclusivePrePrintedPackingSlipInvoice:
                    // Same situation as the ServiceTaxInclusivePrePrintedInvoice case: the class
                    // name differs from the template name, and the constructor switch uses the
                    // same class.
                    return typeof (TaxInclusivePrePrintedPackingSlipWSVM);
                // Invoice Professional
                case FormTemplateType.ProfessionalPrePrintedInvoice:
                    return typeof (ProfessionalPrePrintedInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalPlainPaperInvoice:
                    return typeof (ProfessionalPlainPaperInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalTaxInclusivePlainPaperInvoice:
                    return typeof (ProfessionalTaxInclusivePlainPaperInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalTaxInclusivePrePrintedInvoice:
                    return typeof (ProfessionalTaxInclusivePrePrintedInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalPrePrintedPackingSlipInvoice:
                    return typeof (ProfessionalPrePrintedPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalPlainPaperPackingSlipInvoice:
                    return typeof (ProfessionalPlainPaperPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemMPoweredTaxExclusiveInvoice:
                    return typeof (ItemMPoweredTaxExclusiveInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemMPoweredTaxInclusiveInvoice:
                    return typeof (ItemMPoweredTaxInclusiveInvoiceWorkspaceViewModel);
                // NZ GST
                case FormTemplateType.NZGSTReturn:
                    return typeof (GstReturnWorkspaceViewModel);
                case FormTemplateType.NZGSTReturnBeforeOctober2010:
                    return typeof (GstReturnBeforeOctober2010WorkspaceViewModel);
                case FormTemplateType.ProfessionalTaxInclusivePlainPaperPackingSlipInvoice:
                    return typeof (ProfessionalTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalTaxInclusivePrePrintedPackingSlipInvoice:
                    return typeof (ProfessionalTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalMPoweredTaxInclusiveInvoice:
                    return typeof (ProfessionalMPoweredTaxInclusiveInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalMPoweredTaxExclusiveInvoice:
                    return typeof (ProfessionalMPoweredTaxExclusiveInvoiceWorkspaceViewModel);
                case FormTemplateType.ProfessionalMailingLabels2_x_7PerPageInvoice:
                    return typeof (ProfessionalMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel);
                case FormTemplateType.ServiceMailingLabels2_x_7PerPageInvoice:
                    return typeof (ServiceMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel);
                case FormTemplateType.TimeBillingMailingLabels2_x_7PerPageInvoice:
                    return typeof (TimeBillingMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemMailingLabels2_x_7PerPageInvoice:
                    return typeof (ItemMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel);
                case FormTemplateType.ItemPrePrintedPurchaseOrder:
                    return typeof (ItemPrePrintedPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ItemPlainPaperPurchaseOrder:
                    return typeof (ItemPlainPaperPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ItemTaxInclusivePrePrintedPurchaseOrder:
                    return typeof (ItemTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ItemTaxInclusivePlainPaperPurchaseOrder:
                    return typeof (ItemTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel);
                case FormTemplateType.ImportAssistPayment:
                    return typeof(PaymentWorkspaceViewModel);
                // Any template type not listed yields null, and GetFormData then returns an empty
                // map rather than throwing.
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Builds the view model for one form and puts model into it. Base templates are
        /// constructed directly from the template type; non-base definitions need the customForm
        /// from GetCustomForm, and the method returns null when that is null. Each path sets the
        /// data model before calling Bind, and the custom path then loads the saved form bytes.
        /// Context is assigned last, so this method has not set it while SetDataModel, Bind and
        /// Load run.
        /// </summary>
        public static IFormWorkspaceViewModel GetFormWorkspaceViewModel(FormTemplateDefinition formDefinition,
                                                                        RFDataParameterCollection dataParams,
                                                                        object model,
                                                                        ICustomForm customForm,
                                                                        IRFCompanyDataContext context)
        {
            // Stays null when the template has no case in the constructor switch or the custom
            // form yields no view model; the caller then gets null back, and Context is not
            // touched.
            IFormWorkspaceViewModel formWorkspaceViewModel = null;
            if (formDefinition.IsBaseTemplate)
            {
                // Only TemplateType is used on this path; FormTemplateName and customForm play no
                // part for base templates.
                formWorkspaceViewModel = GetFormWorkspaceViewModel(formDefinition.TemplateType, dataParams);
                if (formWorkspaceViewModel != null)
                {
                    ((IFormDataViewModel) formWorkspaceViewModel.DataViewModel).SetDataModel(model);
                    // Bind runs after SetDataModel on the line above, so it sees the supplied
                    // model. The cast throws InvalidCastException if DataViewModel does not
                    // implement IFormDataViewModel, and a null model is passed straight to
                    // SetDataModel.
                    formWorkspaceViewModel.Bind();
                }
            }
            else
            {
                // A non-base definition without a custom form produces null; nothing falls back to
                // the base template's view model.
                if (customForm != null)
                {
                    // The view model class comes from the custom form's stored definition, not
                    // from TemplateType, so the constructor switch is bypassed.
                    formWorkspaceViewModel = GetFormWorkspaceViewModel(customForm, dataParams);
                    if (formWorkspaceViewModel != null)
                    {
                        ((IFormDataViewModel) formWorkspaceViewModel.DataViewModel).SetDataModel(model);
                        // Same order as the base path, model then Bind, and the saved form bytes
                        // are loaded only after binding. ToArray produces a byte array that backs
                        // a read-only MemoryStream, and the using block disposes that stream as
                        // soon as Load returns, so Load has to finish reading within the call.
                        formWorkspaceViewModel.Bind();
                        // Load the form

                        using (var stream = new MemoryStream(customForm.FormData.ToArray(), writable: false))
                            formWorkspaceViewModel.Load(stream);

                        // The cheque layout is applied only when the view model is a cheque view
                        // model and the parameters are cheque parameters, and only on the
                        // custom-form path; base-template cheques never reach this call. It runs
                        // after Load, making it the last change to the view model before Context
                        // is set.
                        if (formWorkspaceViewModel is IChequeWorkspaceViewModel chequeVm
                            && dataParams is FormChequeParams chequeParams)
                        {
                            chequeVm.SetChequeLayout(chequeParams.Layout);
                        }
                    }
                }
            }
            // Both paths end here; Context is assigned only to a non-null view model.
            if (formWorkspaceViewModel != null)
                formWorkspaceViewModel.Context = context;
            return formWorkspaceViewModel;
        }
        
        /// <summary>
        /// Looks up the saved customized form for a non-base definition by its name and its
        /// template type, with the enum converted to int for the repository. Base templates get
        /// null, which fits GetFormWorkspaceViewModel, whose base path ignores customForm.
        /// </summary>
        public static ICustomForm GetCustomForm(IRFCompanyDataContext context, FormTemplateDefinition formDefinition)
        {
            if (!formDefinition.IsBaseTemplate)
            {
              // A fresh FormDataModelRepository is created on the given context for each lookup.
              return new FormDataModelRepository(context).GetCustomFormByNameAndType(formDefinition.FormTemplateName, (int) formDefinition.TemplateType);                
            }
            return null;
        }
        
        /// <summary>
        /// Constructor counterpart of the type switch: each case creates the class that
        /// GetFormWorkspaceViewModelType returns for the same template, passing dataParams to its
        /// constructor. Nothing is bound or loaded here; the public overload does that afterwards.
        /// </summary>
        private static IFormWorkspaceViewModel GetFormWorkspaceViewModel(FormTemplateType formTemplate, RFDataParameterCollection dataParams)
        {
            switch (formTemplate)
            {
                // Payroll
                case FormTemplateType.PaymentSummaryETP:
                    return new PaymentSummaryEtpWorkspaceViewModel(dataParams);
                case FormTemplateType.PaymentSummaryLH:
                    return new PaymentSummaryLHWorkspaceViewModel(dataParams);
                case FormTemplateType.PaymentSummaryFBT:
                    return new PaymentSummaryFbtWorkspaceViewModel(dataParams);
                case FormTemplateType.PaymentSummaryFBTAmended:
                    return new PaymentSummaryFbtAmendedWorkspaceViewModel(dataParams);
                case FormTemplateType.PaymentSummaryINB:
                    return new PaymentSummaryINBWorkspaceViewModel(dataParams);
                case FormTemplateType.PaymentSummaryINBAmended:
                    return new PaymentSummaryINBAmendedWorkspaceViewModel(dataParams);
                case FormTemplateType.PaymentSummaryETPAmended:
                    return new PaymentSummaryEtpAmendedWorkspaceViewModel(dataParams);
                case FormTemplateType.PaymentSummaryLHAmended:
                    return new PaymentSummaryLHAmendedWorkspaceViewModel(dataParams);
                case FormTemplateType.PaySlipSummary:
                    return new PaySlipSummaryWorkspaceViewModel(dataParams);
                // Invoice Item
                case FormTemplateType.ItemPrePrintedInvoice:
                    return new ItemPrePrintedInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemPlainPaperInvoice:
                    return new ItemPlainPaperInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.Item2UpShippingLabelInvoice:
                    return new Item2UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.Item3UpShippingLabelInvoice:
                    return new Item3UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemPrePrintedPackingSlipInvoice:
                    return new ItemPrePrintedPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemPlainPaperPackingSlipInvoice:
                    return new ItemPlainPaperPackingSlipInvoiceWorkspaceViewModel(dataParams);
                // Invoice Service
                case FormTemplateType.Service2UpShippingLabelInvoice:
                    return new Service2UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.Service3UpShippingLabelInvoice:
                    return new Service3UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                // Time Billing
                case FormTemplateType.TimeBillingPrePrintedInvoice:
                    return new TimeBillingPrePrintedInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBillingPlainPaperInvoice:
                    return new TimeBillingPlainPaperInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBilling2UpShippingLabelInvoice:
                    return new TimeBilling2UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBilling3UpShippingLabelInvoice:
                    return new TimeBilling3UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBillingMPoweredTaxExclusiveInvoice:
                    return new TimeBillingMPoweredTaxExclusiveInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBillingMPoweredTaxInclusiveInvoice:
                    return new TimeBillingMPoweredTaxInclusiveInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBillingTaxInclusivePrePrintedInvoice:
                    return new TimeBillingTaxInclusivePrePrintedInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBillingTaxInclusivePlainPaperInvoice:
                    return new TimeBillingTaxInclusivePlainPaperInvoiceWorkspaceViewModel(dataParams);
                // Professional
                case FormTemplateType.Professional2UpShippingLabelInvoice:
                    return new VALNEVIK.Huxley.RF.Forms.ViewModels.Invoices.Professional.Professional2UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.Professional3UpShippingLabelInvoice:
                    return new Professional3UpShippingLabelInvoiceWorkspaceViewModel(dataParams);
                // AVERY Labels
                case FormTemplateType.Mailing2UpAvery1096Label:
                    return new _2UpMailingLabelsWorkspaceViewModel(dataParams);
                case FormTemplateType.Mailing3UpAvery1093Label:
                    return new _3UpMailingLabelsWorkspaceViewModel(dataParams);
                case FormTemplateType.MailingLabels2_x_7PerPage:
                    return new MailingLabels2_x_7PerPageWorkspaceViewModel(dataParams);
                case FormTemplateType.ShippingLabels2_x_4PerPage:
                    return new ShippingLabels2_x_4PerPageWorkspaceViewModel(dataParams);
                // Cheque
                case FormTemplateType.LaserCheque:
                    return new LaserChequeWorkspaceViewModel(dataParams);
                case FormTemplateType.LaserCheque2009:
                    return new LaserCheque2009WorkspaceViewModel(dataParams);
                case FormTemplateType.LaserPayCheque2009:
                    return new LaserPay2009WorkspaceViewModel(dataParams);
                case FormTemplateType.ContinuousCheque:
                    return new ContinuousFeedChequeWorkspaceViewModel(dataParams);
                // Receipt
                case FormTemplateType.PrePrintedReceipt:
                    return new PrePrintedReceiptWorkspaceViewModel(dataParams);
                case FormTemplateType.PlainpaperReceipt:
                    return new PlainPaperReceiptWorkspaceViewModel(dataParams);
                // Statement Invoice
                case FormTemplateType.PrePrintedStatementInvoice:
                    return new PrePrintedStatementInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.PlainPaperStatementInvoice:
                    return new PlainPaperStatementInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.MPoweredStatementInvoice:
                    return new MPoweredStatementInvoiceWorkspaceViewModel(dataParams);
                // Statement Activity
                case FormTemplateType.PrePrintedStatementActivity:
                    return new PrePrintedStatementActivityWorkspaceViewModel(dataParams);
                case FormTemplateType.PlainPaperStatementActivity:
                    return new PlainPaperStatementActivityWorkspaceViewModel(dataParams);
                case FormTemplateType.MPoweredStatementActivity:
                    return new MPoweredStatementActivityWorkspaceViewModel(dataParams);
                // Remittance
                case FormTemplateType.RemittanceAdviceSpendMoney:
                    return new RemittanceAdviceSpendMoneyWorkspaceViewModel(dataParams);
                case FormTemplateType.RemittanceAdvicePayBills:
                    return new RemittanceAdvicePayBillsWorkspaceViewModel(dataParams);
                case FormTemplateType.RemittanceAdviceCreditRefunds:
                    return new RemittanceAdviceCreditRefundsWorkspaceViewModel(dataParams);
                // PurchaseOrder
                case FormTemplateType.ServicePrePrintedPurchaseOrder:
                    return new ServicePrePrintedPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalPlainPaperPurchaseOrder:
                    return new ProfessionalPlainPaperPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalPrePrintedPurchaseOrder:
                    return new ProfessionalPrePrintedPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalTaxInclusivePlainPaperPurchaseOrder:
                    return new ProfessionalTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalTaxInclusivePrePrintedPurchaseOrder:
                    return new ProfessionalTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ServicePlainPaperPurchaseOrder:
                    return new ServicePlainPaperPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceTaxInclusivePrePrintedPurchaseOrder:
                    return new ServiceTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceTaxInclusivePlainPaperPurchaseOrder:
                    return new ServiceTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel(dataParams);
                // Invoice Service
                case FormTemplateType.ServicePlainPaperInvoice:
                    return new ServicePlainPaperInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServicePrePrintedInvoice:
                    return new ServicePrePrintedInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServicePrePrintedPackingSlipInvoice:
                    return new ServicePrePrintedPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServicePlainPaperPackingSlipInvoice:
                    return new ServicePlainPaperPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceTaxInclusivePlainPaperInvoice:
                    return new ServiceTaxInclusivePlainPaperInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceTaxInclusivePrePrintedInvoice:
                    return new ServiceTaxInclusivePrePrintedWSVM(dataParams);
                case FormTemplateType.ServiceTaxInclusivePlainPaperPackingSlipInvoice:
                    return new ServiceTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceTaxInclusivePrePrintedPackingSlipInvoice:
                    return new ServiceTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceMPoweredTaxExclusiveInvoice:
                    return new ServiceMPoweredTaxExclusiveInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceMPoweredTaxInclusiveInvoice:
                    return new ServiceMPoweredTaxInclusiveInvoiceWorkspaceViewModel(dataParams);
                // Invoice Item
                case FormTemplateType.ItemTaxInclusivePlainPaperInvoice:
                    return new ItemTaxInclusivePlainPaperInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemTaxInclusivePrePrintedInvoice:
                    return new ItemTaxInclusivePrePrintedInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemTaxInclusivePlainPaperPackingSlipInvoice:
                    return new ItemTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemTaxInclusivePrePrintedPackingSlipInvoice:
                    return new TaxInclusivePrePrintedPackingSlipWSVM(dataParams);
                // Invoice Professional
                case FormTemplateType.ProfessionalPrePrintedInvoice:
                    return new ProfessionalPrePrintedInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalPlainPaperInvoice:
                    return new ProfessionalPlainPaperInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalTaxInclusivePlainPaperInvoice:
                    return new ProfessionalTaxInclusivePlainPaperInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalTaxInclusivePrePrintedInvoice:
                    return new ProfessionalTaxInclusivePrePrintedInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalPrePrintedPackingSlipInvoice:
                    return new ProfessionalPrePrintedPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalPlainPaperPackingSlipInvoice:
                    return new ProfessionalPlainPaperPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemMPoweredTaxExclusiveInvoice:
                    return new ItemMPoweredTaxExclusiveInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemMPoweredTaxInclusiveInvoice:
                    return new ItemMPoweredTaxInclusiveInvoiceWorkspaceViewModel(dataParams);
                // NZ GST
                case FormTemplateType.NZGSTReturn:
                    return new GstReturnWorkspaceViewModel(dataParams);
                case FormTemplateType.NZGSTReturnBeforeOctober2010:
                    return new GstReturnBeforeOctober2010WorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalTaxInclusivePlainPaperPackingSlipInvoice:
                    return new ProfessionalTaxInclusivePlainPaperPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalTaxInclusivePrePrintedPackingSlipInvoice:
                    return new ProfessionalTaxInclusivePrePrintedPackingSlipInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalMPoweredTaxInclusiveInvoice:
                    return new ProfessionalMPoweredTaxInclusiveInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalMPoweredTaxExclusiveInvoice:
                    return new ProfessionalMPoweredTaxExclusiveInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ProfessionalMailingLabels2_x_7PerPageInvoice:
                    return new ProfessionalMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ServiceMailingLabels2_x_7PerPageInvoice:
                    return new ServiceMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.TimeBillingMailingLabels2_x_7PerPageInvoice:
                    return new TimeBillingMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemMailingLabels2_x_7PerPageInvoice:
                    return new ItemMailingLabels2_x_7PerPageInvoiceWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemPrePrintedPurchaseOrder:
                    return new ItemPrePrintedPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemPlainPaperPurchaseOrder:
                    return new ItemPlainPaperPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemTaxInclusivePrePrintedPurchaseOrder:
                    return new ItemTaxInclusivePrePrintedPurchaseOrderWorkspaceViewModel(dataParams);
                case FormTemplateType.ItemTaxInclusivePlainPaperPurchaseOrder:
                    return new ItemTaxInclusivePlainPaperPurchaseOrderWorkspaceViewModel(dataParams);                
                case FormTemplateType.ImportAssistPayment:
                    return new PaymentWorkspaceViewModel(dataParams);
                default:
                    // Unknown template types give null, and the public overload then returns null
                    // without setting a model, binding or assigning Context.
                    return null;
            }
        }


        /// <summary>
        /// Loads only the form definition, to learn which view model class the custom form uses,
        /// then creates a fresh instance of that runtime type with dataParams instead of returning
        /// the loaded one. The class needs a public constructor taking the parameter collection, or
        /// Activator throws MissingMethodException; a type not implementing IFormWorkspaceViewModel
        /// yields null through the as cast.
        /// </summary>
        private static IFormWorkspaceViewModel GetFormWorkspaceViewModel(ICustomForm form, RFDataParameterCollection dataParams)
        {
            RFWorkspaceLoader rfWorkspaceLoader = new RFWorkspaceLoader();
            rfWorkspaceLoader.LoadFormDefinitionOnly(form);
            
            // A definition from which the loader produced no view model results in null, and the
            // caller skips binding and loading.
            if (rfWorkspaceLoader.WorkspaceViewModel != null)
            {
                var vmType = rfWorkspaceLoader.WorkspaceViewModel.GetType();
                // GetType gives the runtime class, so a subclass named in the stored definition is
                // recreated as that subclass and not as a base type.
                return Activator.CreateInstance(vmType, dataParams) as IFormWorkspaceViewModel;
            }
            return null;
        }
    }
}
