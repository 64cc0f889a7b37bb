/*
 * Maps each default form kind to the name of its stock layout, and maps form sub-categories to one
 * of those kinds, so a caller can go from a sub-category to a kind and then from that kind to a
 * layout name. Both tables are static, built on first read and then reused. A lookup by kind
 * throws for a kind that has no entry. The sub-category lookup returns null for any sub-category
 * it does not list, and its category argument is never consulted.
 */
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.API.FormTemplates;
using System.Collections.Generic;

namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public static class CompanyDefaultForms
    {
        /// <summary>
        /// Backing field for the kind-to-name table; it stays null until DefCompanyDefaultFormDic
        /// is first read.
        /// </summary>
        private static IDictionary<CompanyDefaultFormType, string> _defCompanyDefaultFormDic;

        /// <summary>
        /// Replace this dic value with newer version file when upgrade incompatible formatted layout file,
        /// such from v1 to v2.
        /// </summary>
        private static IDictionary<CompanyDefaultFormType, string> DefCompanyDefaultFormDic
        {
            get
            {
                // The ?? builds the table only while the field is null, and the assignment stores
                // it so later reads reuse that instance. Several kinds share one name; for
                // example, the five cheque kinds all resolve to "Continuous Feed Cheque". A name
                // therefore does not lead back to a single kind.
                return _defCompanyDefaultFormDic ??
                    (_defCompanyDefaultFormDic = new Dictionary<CompanyDefaultFormType, string>()
                        {
                            {CompanyDefaultFormType.ContinuousForms, "Continuous Feed Cheque"},
                            {CompanyDefaultFormType.BankCheques, "Continuous Feed Cheque"},
                            {CompanyDefaultFormType.LoansPayRcv, "Continuous Feed Cheque"},
                            {CompanyDefaultFormType.JobCheques, "Continuous Feed Cheque"},
                            {CompanyDefaultFormType.SingleJobCheque, "Continuous Feed Cheque"},

                            {CompanyDefaultFormType.IncSIPLN, "INCSIPLN-2009         Tax Inclusive Plain Paper Inv"},
                            {CompanyDefaultFormType.IncIIPRE, "INCIIPRE-2009         Tax Inclusive Pre-Printed Inv"},
                            {CompanyDefaultFormType.IncPIPLN, "INCPIPLN-2009         Tax Inclusive Plain Paper Inv"},
                            {CompanyDefaultFormType.IncTIPLN, "INCTIPLN-2009         Tax Inclusive Plain Paper Inv"},

                            {CompanyDefaultFormType.IncSPSPL, "INCPSSPL-2009         Tax Inclusive Plain Paper Pac"},
                            {CompanyDefaultFormType.IncPSIPL, "INCPSIPL-2009         Tax Inclusive Plain Paper Pac"},
                            {CompanyDefaultFormType.IncPSPPL, "INCPSPPL-2009         Tax Inclusive Plain Paper Pac"},

                            {CompanyDefaultFormType.Shipping64Labels,"2 up Shipping Labels"},
                            {CompanyDefaultFormType.Shipping99Labels,"2 up Shipping Labels"},
                            {CompanyDefaultFormType.Shipping24Labels,"2 up Shipping Labels"},
                            {CompanyDefaultFormType.Shipping21Labels,"2 up Shipping Labels"},

                            {CompanyDefaultFormType.Mailing14Labels, "2 up Mailing Labels"},

                            {CompanyDefaultFormType.SingleEtpReport, "Payroll_PaymentSummaryEtp"},

                            {CompanyDefaultFormType.PaySlipSummary, "Payroll_PaySlipSummary"},

                            {CompanyDefaultFormType.IncSPPLN, "INCSPPLN-2009         Tax Inclusive Plain Paper P.O."},
                            {CompanyDefaultFormType.IncIPPLN, "INCIPPLN-2009         Tax Inclusive Plain Paper P.O."},
                            {CompanyDefaultFormType.IncPPPLN, "INCPPPLN-2009         Tax Inclusive Plain Paper P.O."},

                            {CompanyDefaultFormType.CashReceipts, "Plain Paper Receipt"},

                            {CompanyDefaultFormType.PayBills,"Remittance Advice Pay Bills"},

                            {CompanyDefaultFormType.SpendMoney,"Remittance Advice Spend Money"},

                            {CompanyDefaultFormType.CreditRefunds,"Remittance Advice Credit Refunds"},

                            {CompanyDefaultFormType.MPSMonthlyStatement, "MPS-INVSTAT-2009        VALNEVIK MPowered Statement"},
                            {CompanyDefaultFormType.MPSActivityStatement, "MPS-ACTSTAT-2009        VALNEVIK MPowered Statement"}
                        });
            }
        }

        /// <summary>
        /// Backing field for the sub-category table; it stays null until DefFormSubCategoryDic is
        /// first read.
        /// </summary>
        private static IDictionary<FormSubCategories, CompanyDefaultFormType> _defFormSubCategoryDic;

        private static IDictionary<FormSubCategories, CompanyDefaultFormType> DefFormSubCategoryDic
        {
            get
            {
                // Built lazily the same way. Every value in this table is also a key of
                // DefCompanyDefaultFormDic, so a kind taken from here can be passed to
                // GetCompanyDefaultFormNameByType without a missing key.
                // FormSubCategories.BankCheques maps to IncIIPRE, not to the BankCheques kind, so
                // it ends at the pre-printed invoice name.
                return _defFormSubCategoryDic ?? (_defFormSubCategoryDic = new Dictionary<FormSubCategories, CompanyDefaultFormType>
                {
                    {FormSubCategories.Invoices, CompanyDefaultFormType.IncSIPLN },
                    {FormSubCategories.CreditsAndReturns, CompanyDefaultFormType.IncPIPLN },
                    {FormSubCategories.WithPayment, CompanyDefaultFormType.IncIPPLN },
                    {FormSubCategories.Quotes, CompanyDefaultFormType.IncSPPLN },
                    {FormSubCategories.OrderEntry, CompanyDefaultFormType.IncSPSPL },
                    {FormSubCategories.SalesPacking, CompanyDefaultFormType.IncPSIPL },
                    {FormSubCategories.PurchasesPacking, CompanyDefaultFormType.IncPSPPL },
                    {FormSubCategories.TimeBilling, CompanyDefaultFormType.IncTIPLN },

                    {FormSubCategories.BankCheques, CompanyDefaultFormType.IncIIPRE},

                    {FormSubCategories.Shipping64Labels,CompanyDefaultFormType.Shipping64Labels},
                    {FormSubCategories.Shipping99Labels, CompanyDefaultFormType.Shipping99Labels},
                    {FormSubCategories.Shipping24Labels, CompanyDefaultFormType.Shipping24Labels},
                    {FormSubCategories.Shipping21Labels, CompanyDefaultFormType.Shipping21Labels},
                    {FormSubCategories.Mailing14Labels, CompanyDefaultFormType.Mailing14Labels}
                });
            }
        }

        /// <summary>
        /// Uses the indexer, so a kind with no entry throws KeyNotFoundException instead of
        /// returning null. For example, CompanyDefaultFormType.PayBills returns "Remittance Advice
        /// Pay Bills".
        /// </summary>
        public static string GetCompanyDefaultFormNameByType(CompanyDefaultFormType type)
        {
            return DefCompanyDefaultFormDic[type];
        }

        /// <summary>
        /// Only subCategory decides the result. For example, Quotes gives IncSPPLN, and a
        /// sub-category missing from the table, such as any one not listed above, gives null.
        /// </summary>
        public static CompanyDefaultFormType? GetCompanyDefaultFormTypeByFormCategories(FormCategories category, FormSubCategories subCategory)
        {
            // The cast to the nullable type lets the two branches of ?: share one type, so null
            // can be returned.
            return DefFormSubCategoryDic.ContainsKey(subCategory) ? (CompanyDefaultFormType?)DefFormSubCategoryDic[subCategory] : null;
        }

    }
}
