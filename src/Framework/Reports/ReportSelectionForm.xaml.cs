/*
 * Hosts the report-group tabs of the report selection screen. During initialization each tab gets
 * a UcReportDescription that wraps the selection tree for its group, and ActivateReportGroupTab
 * lets the owner bring one group forward and focus it. The Custom Reports tab is reloaded whenever
 * it is selected: RefreshCustomReportsList fetches the report details, keeps those whose type
 * passes GetAllowedAccessReportTypes, and the result in CustomReportInfos is handed to that tab's
 * tree. Switching tabs also clears any earlier selection in the tree that is now shown. The close
 * button resets the static radio button state shared across forms, drops the list and the factory,
 * and then raises ClosedClicked for the owner to act on.
 */
namespace VALNEVIK.Huxley.RF.Framework.Reports
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using Huxley.API.Entities;
    using Huxley.API.Enums;
    using Core.Presentation.Services;
    using Reports;
    using RF.Reports.Utils;
    using ReportSelection;
    using ReportSelection.AccountsGroup;
    using ReportSelection.BankingGroup;
    using ReportSelection.CardGroup;
    using ReportSelection.CustomReports;
    using ReportSelection.GstTaxCodeGroup;
    using ReportSelection.InventoryGroup;
    using ReportSelection.PayrollGroup;
    using ReportSelection.PurchasesGroup;
    using ReportSelection.SalesGroup;
    using ReportSelection.TimeBillingGroup;
    using Resources.Utilities;
    using Utilities;
    using UAC;

    /// <summary>
    /// Interaction logic for ReportSelectionForm.xaml
    /// </summary>
    public partial class ReportSelectionForm : IRFReportIndexControl
    {
        /// <summary>
        /// Still empty when AddReportGroupSelectionControls runs during initialization, so the
        /// Custom Reports tree starts with no entries. It is filled when the tab-change handler
        /// calls RefreshCustomReportsList.
        /// </summary>
        public List<ICustomReport> CustomReportInfos = new List<ICustomReport>();

        internal ReportSelectionForm(ReportsFactory reportsFactory)
        {
            // Assigned before InitializeComponent because initialization runs OnInitialized, which
            // passes ReportFactory to every tab's UcReportDescription. Assigning it afterwards
            // would hand them null.
            ReportFactory = reportsFactory;
            InitializeComponent();

            var customReportsPath = RFApplicationService.LocalMachineCustomReportsPath;
            // With no configured path the directory step is skipped. A non-empty path that does
            // not exist yet is created, so the folder exists once the form is built.
            if (string.IsNullOrEmpty(customReportsPath))
            {
                return;
            }

            var customReportsDirInfo = new DirectoryInfo(customReportsPath);
            if (!customReportsDirInfo.Exists)
            {
                customReportsDirInfo.Create();
            }           
        }

        /// <summary>
        /// Is called to trigger the closed click event on report selection form.
        /// </summary>
        public event EventHandler ClosedClicked;

        /// <summary>
        /// The Start up Initialization for the controls.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);

            // The localized header replaces the GST tab's header only when the lookup returns
            // text. A null or empty result keeps the header that the markup gives.
            var rfGstTab = RFLocalisationUtil.GetRFLocalisedText("Report_Selection_Window_GSTReportsTab_Text");
            if (!string.IsNullOrEmpty(rfGstTab))
            {
                this.tabGstSalesTax.Header = rfGstTab;
            }

            this.tabCtlReportGroupSelection.SelectionChanged += this.tabCtlReportGroupSelection_SelectionChanged;

            // Runs after base.OnInitialized, so the named tab controls exist when their content is
            // assigned.
            this.AddReportGroupSelectionControls();
        }

        /// <summary>
        /// When a tab becomes selected, any report still selected in that tab's tree is deselected,
        /// so returning to a tab starts with nothing chosen.
        /// </summary>
        private void tabCtlReportGroupSelection_SelectionChanged(
            object sender,
            SelectionChangedEventArgs e)
        {
            // The change only removed items, for example when the selection was cleared, so there
            // is no newly shown tab to reset.
            if (e.AddedItems.Count == 0)
            {
                return;
            }

            // SelectionChanged is a bubbling routed event and can also come from selectors inside
            // the tabs. An added item that is not a TabItem is therefore ignored.
            var tabItem = e.AddedItems[0] as TabItem;
            if (tabItem != null)
            {
                var ucReportDescription = tabItem.Content as UcReportDescription;
                if (ucReportDescription != null && ucReportDescription.SelectionTree.SelectedReport != null)
                {
                    ucReportDescription.SelectionTree.SelectedReport.Select(false);
                }
            }
        }

        /// <summary>
        /// Fills each report group tab with its description control and selection tree.
        /// </summary>
        private void AddReportGroupSelectionControls()
        {
            // Each tab gets its own UcReportDescription, and all of them share the single
            // ReportFactory. Only the type of selection tree differs per group.
            var accountsDescription = new UcReportDescription(this.ReportFactory) { SelectionTree = new AccountGroupSelectionTree() };
            // Only the Accounts tab has its padding zeroed here. The other tabs keep the padding
            // their markup gives them.
            this.tabAccounts.Padding = new Thickness(0);
            this.tabAccounts.Content = accountsDescription;

            this.tabBanking.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new BankingGroupSelectionTree() };
            this.tabGstSalesTax.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new GstTaxCodeGroupSelection() };
            this.tabSales.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new SalesGroupSelectionTree() };
            this.tabPurchases.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new PurchasesGroupSelectionTree() };
            this.tabInventory.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new InventoryGroupSelectionTree() };
            this.tabPayroll.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new PayrollGroupSelection() };
            this.tabCard.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new CardGroupSelection() };
            this.tabTimeBilling.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = new TimeBillingGroupSelectionTree() };

            var customReportsTree = new CustomReportsSelectionTree();
            // Receives CustomReportInfos as it is at this point, which is empty during
            // initialization. The tree gets its reports later, when the Custom Reports tab is
            // selected.
            customReportsTree.AddCustomReports(this.CustomReportInfos);
            this.tabCustomReports.Content = new UcReportDescription(this.ReportFactory) { SelectionTree = customReportsTree };
        }

        /// <summary>
        /// Gets or sets Is used to interact data between ReportFactory and ReportsFactoryUtility classes.
        /// </summary>
        internal ReportsFactory ReportFactory { get; set; }

        /// <summary>
        /// Selection Changed event of Tabcontrol
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The event Arguments</param>
        private void OnReportGroupTabControlSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Nothing happens unless the first added item is a TabItem. Otherwise the newly shown
            // description has its selection cleared, and the Custom Reports tab also reloads its
            // list.
            if (e.AddedItems == null ||
                e.AddedItems.Count <= 0 ||
                !(e.AddedItems[0] is TabItem))
            {
                return;
            }

            var tab = e.AddedItems[0] as TabItem;

            if (tab == null)
            {
               return;
            }
            var ucReportDescription = tab.Content as UcReportDescription;
            if (ucReportDescription != null)
            {
                // Runs for every tab, before the custom-reports reload below.
                ucReportDescription.ClearAllSelection();
                
                if (tab == this.tabCustomReports)
                {
                    var customReports = ucReportDescription.SelectionTree as CustomReportsSelectionTree;

                    if (customReports != null)
                    {
                        //Fetch the custom reports every time,
                        //so that custom reports added/removed while the shell is running are shown.

                        RefreshCustomReportsList();
                        // RefreshCustomReportsList must run first, because it clears and refills
                        // CustomReportInfos. This call then hands the fresh list to the tree.
                        customReports.AddCustomReports(CustomReportInfos);
                    }
                }
            }
        }

        /// <summary>
        /// closeButton click event
        /// </summary>
        /// <param name="sender">The object</param>
        /// <param name="e">The event args</param>
        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            // CurrentlyChecked is static on both radio button types and so outlives this form. It
            // is reset so that a later form does not start with a reference to a button from this
            // one.
            ReportSelectionRadioButton.CurrentlyChecked = null;
            CustomReportSelectionRadioButton.CurrentlyChecked = null;
            CustomReportInfos.Clear();
            this.ReportFactory = null;
            if (this.ClosedClicked != null)
            {
                // Raised last, after the form has dropped its state. ReportSelectionWindow handles
                // it by closing the window.
                this.ClosedClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Selects the tab that matches the group and focuses it. NoGroup, or any group without a
        /// case, clears the tab selection, so no tab receives focus afterwards.
        /// </summary>
        public void ActivateReportGroupTab(ReportGroups selectedReportGroup)
        {
            switch (selectedReportGroup)
            {
                case ReportGroups.Accounts:
                    this.tabAccounts.IsSelected = true;
                    break;
                case ReportGroups.Banking:
                    this.tabBanking.IsSelected = true;
                    break;
                case ReportGroups.Gst:
                    this.tabGstSalesTax.IsSelected = true;
                    break;
                case ReportGroups.Sales:
                    this.tabSales.IsSelected = true;
                    break;
                case ReportGroups.TimeBilling:
                    this.tabTimeBilling.IsSelected = true;
                    break;
                case ReportGroups.Purchases:
                    this.tabPurchases.IsSelected = true;
                    break;
                case ReportGroups.Payroll:
                    this.tabPayroll.IsSelected = true;
                    break;
                case ReportGroups.Inventory:
                    this.tabInventory.IsSelected = true;
                    break;
                case ReportGroups.Card:
                    this.tabCard.IsSelected = true;
                    break;
                case ReportGroups.CustomReports:
                    this.tabCustomReports.IsSelected = true;
                    break;
                default:
                    this.tabCtlReportGroupSelection.SelectedItem = null;
                    break;
            }
            var tabItem = this.tabCtlReportGroupSelection.SelectedItem as TabItem;
            if (tabItem != null)
            {
                //NOTE: Setting the focus to the tabsheet will result in the Tree recieving focus.
                tabItem.Focus();
            }
        }

        /// <summary>
        /// Reloads the custom reports that the current user may access.
        /// </summary>
        private void RefreshCustomReportsList()
        {
            // The list is cleared first, so a null result from GetCustomReportsDetails leaves it
            // empty rather than holding entries from the previous visit.
            this.CustomReportInfos.Clear();
            var customReports = Data.Models.DataModelsService.RFDataViewModelFactory.GetCustomReportsDetails();
            if (customReports != null)
            {
                // The allowed types are worked out once for the whole result. Each report is then
                // kept only if its type is in that set.
                var allowedReportCodes = this.GetAllowedAccessReportTypes(customReports);

                //Get all the custom reports that are configured in the settings file and are enabled and fulfil the platform requirements.
                foreach (var customReportInfo in customReports)
                {
                    if (allowedReportCodes.Contains((ReportTypes)customReportInfo.ReportType.Value))
                    {
                        this.CustomReportInfos.Add(customReportInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the set of report types the current user may open. A type is added when at least
        /// one of its report groups yields Allow for the product's compliance region, the product
        /// code and ReportFactory.CurrentUser, and ReportEnablementDecider also enables it.
        /// Example: for a type mapped to groups A and B, where A gives DenyForUser and B gives
        /// Allow, the group test passes, but if IsReportEnabled returns false the type is still
        /// left out. Null or empty input returns an empty set.
        /// </summary>
        private HashSet<ReportTypes> GetAllowedAccessReportTypes(IEnumerable<ICustomReport> customReports)
        {
            var allowedReportTypes = new HashSet<ReportTypes>();

            if (customReports != null && customReports.Count() > 0)
            {
                var reportTypes = customReports.Select(cusReport => (ReportTypes)(cusReport.ReportType.Value));

                foreach (var reportType in reportTypes)
                {
                    // Types already allowed are skipped. A denied type is checked again each time
                    // it reappears in the sequence.
                    if (!allowedReportTypes.Contains(reportType))
                    {
                        // Any stops at the first group that gives Allow, so the remaining groups
                        // of that type are not checked.
                        var isReportGroupAccesible = ReportGroupAndReportTypeMappingUtility.GetReportGroups(reportType)
                            .Any(reportGroup
                                => ReportsAccessMappingUtility.IsReportGroupAccessible(
                                            reportGroup,
                                            RFResourcesProductInfo.Current.ComplianceRegion,
                                            RFResourcesProductInfo.Current.ProductCode,
                                            ReportFactory.CurrentUser) == ReportAccessControlResult.Allow);

                        var isEnabled = ReportEnablementDecider.IsReportEnabled(reportType);

                        if (isReportGroupAccesible && isEnabled)
                        {
                            allowedReportTypes.Add(reportType);
                        }
                    }
                }
            }
            return allowedReportTypes;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters", MessageId = "System.Windows.Forms.SendKeys.Send(System.String)", Justification = "This is F1 help text - no need to localize.")]
        private void OnHelpImageMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Sends an F1 keystroke to the focused window, so a click on the help image reaches
            // the same F1 handling as a real key press, such as ReportSelectionWindow.OnKeyUp.
            System.Windows.Forms.SendKeys.Send("{F1}");
        }
    }
}
