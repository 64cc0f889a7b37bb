/*
 * Report selection tree for the accounts group. It works out which report entries are visible from
 * the product edition, compliance region and multi-currency setting. The constructor sets the
 * defaults before InitializeComponent, so XAML that reads these properties during load sees set
 * values. OnInitialized then narrows them using the current product profile.
 */
using System;
using System.Windows;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.RF.Resources.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.AccountsGroup
{
    public partial class AccountGroupSelectionTree : ReportSelectionTree
    {
        private Visibility _payrollVisibility;
        public Visibility PayrollVisibility => _payrollVisibility;

        private Visibility _currencyVisibility;
        public Visibility CurrencyVisibility => _currencyVisibility;

        private Visibility _AUVisibility;
        public Visibility AUVisibility => _AUVisibility;
      
        private Visibility _NZVisibility;
        public Visibility NZVisibility => _NZVisibility;

        public Visibility AccountRightBasicStandardNoVisibility { get; private set; }
    

        public Visibility CurrencyGroupVisibility { get; private set; }

        public AccountGroupSelectionTree()
        {
            // Every section starts visible except the region-specific ones and the currency group,
            // which start collapsed.
            AccountRightBasicsNoVisibility = System.Windows.Visibility.Visible;
            AccountRightBasicStandardNoVisibility = System.Windows.Visibility.Visible;
            _payrollVisibility = System.Windows.Visibility.Visible;
            _currencyVisibility = System.Windows.Visibility.Visible;
            _AUVisibility = System.Windows.Visibility.Collapsed;
            _NZVisibility = System.Windows.Visibility.Collapsed;
            CurrencyGroupVisibility = System.Windows.Visibility.Collapsed;

            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The tax code reconciliation link label is looked up through localisation, unlike the
            // prepaid label below.
            lnkTaxCodeReconciliation.Content = RFLocalisationUtil.GetRFLocalisedText("Report_TaxCodeReconciliation_ReportName");
            
            if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccountRightBasics)
            {
                AccountRightBasicsNoVisibility = System.Windows.Visibility.Collapsed;
                ExceptionsPrepaidTransactions.Content = "Prepaid Transactions [Sales]";
            }
            
            // This relies on the numeric order of ProductCode: any edition valued below
            // AccountRight hides the AccountRight-only entries.
            if (RFDataViewModelFactory.ProductProfile.ProductCode < ProductCode.AccountRight)
            {
                AccountRightBasicStandardNoVisibility = System.Windows.Visibility.Collapsed;
            }

            // A region other than Australia or New Zealand leaves both region sections collapsed,
            // as set in the constructor.
            if (RFDataViewModelFactory.ProductProfile.ComplianceRegion == ComplianceRegion.Australia)
            {
                _AUVisibility = System.Windows.Visibility.Visible;
                _NZVisibility = System.Windows.Visibility.Collapsed;
            }
            else if (RFDataViewModelFactory.ProductProfile.ComplianceRegion == ComplianceRegion.NewZealand)
            {
                _AUVisibility = System.Windows.Visibility.Collapsed;
                _NZVisibility = System.Windows.Visibility.Visible;
            }

            // Payroll is hidden for New Zealand, or for any edition below AccountRight, whatever
            // the other condition is.
            if (RFDataViewModelFactory.ProductProfile.ComplianceRegion == ComplianceRegion.NewZealand ||
                RFDataViewModelFactory.ProductProfile.ProductCode < ProductCode.AccountRight)
            {
                _payrollVisibility = System.Windows.Visibility.Collapsed;
            }
            
            if (!RFDataViewModelFactory.UseMultiCurrency)
            {
                _currencyVisibility = System.Windows.Visibility.Collapsed;
            }

            // Collapsed again here, so it is Collapsed in both places it is assigned.
            CurrencyGroupVisibility = System.Windows.Visibility.Collapsed;
        }
    }
}
