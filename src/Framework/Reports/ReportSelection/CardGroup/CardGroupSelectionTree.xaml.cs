/*
 * Report selection tree for the card group. It hides the entries not meant for the Basics edition,
 * and picks the customer cards report as the default selection.
 */
using System;
using System.Linq;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.API.Enums;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.UI.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.CardGroup
{
    public partial class CardGroupSelection : ReportSelectionTree
    {
        public CardGroupSelection()
        {
            AccountRightBasicsNoVisibility = System.Windows.Visibility.Visible;
            InitializeComponent();
        }

        /// <summary>
        /// Searches the descendant radio buttons by type. It returns null when none has the
        /// customer cards report type, which leaves the choice to the caller.
        /// </summary>
        protected override IReportSelectionRadioButton GetDefaultReport()
        {
            // Defaults to the customer cards report.
            return this.GetChildrenByType<ReportSelectionRadioButton>().FirstOrDefault(r => r.ReportType == ReportTypes.CustomerCards);
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // Checked after base initialisation, when the product profile is read to decide the
            // Basics-only visibility.
            if (RFDataViewModelFactory.ProductProfile.ProductCode == ProductCode.AccountRightBasics)
            {
                AccountRightBasicsNoVisibility = System.Windows.Visibility.Collapsed;
            }
        }
    }
}
