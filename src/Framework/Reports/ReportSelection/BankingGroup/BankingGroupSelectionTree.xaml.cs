/*
 * Report selection tree for the banking group. It hides the entries marked as not for the Basics
 * edition when the current product is AccountRightBasics.
 */
using System;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.BankingGroup
{
    public partial class BankingGroupSelectionTree : ReportSelectionTree
    {
        public BankingGroupSelectionTree()
        {
            // Set before InitializeComponent so XAML loading sees a value; OnInitialized may
            // collapse it afterwards.
            AccountRightBasicsNoVisibility = System.Windows.Visibility.Visible;
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccountRightBasics)
            {
                AccountRightBasicsNoVisibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
