/*
 * Shows or hides report columns by moving them between two lists: lstChooseColumn lists the
 * enabled, user-hideable columns that are not visible, and lstSelectedColumn lists the ones that
 * are. Both lists are filtered views over the same columns, so changing a column's Visibility and
 * refreshing both views moves it from one list to the other. The starting visibility of each
 * column is recorded so Cancel or the window's X can restore it. OK is enabled only while the grid
 * has at least one qualifying visible column; otherwise an overlay element is placed over the
 * selected list. SetReportView has to run before the Loaded event, because OnLoaded reads
 * ReportView to find the grid's columns.
 */
using VALNEVIK.Huxley.RF.API.Core.Services;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base;
using VALNEVIK.Huxley.RF.Reports.Views.Base;
using VALNEVIK.Huxley.RF.Reports.Views.Base.ViewComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace VALNEVIK.Huxley.RF.Reports.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for ReportColumnsSelectionDialog.xaml
    /// </summary>
    public partial class ReportColumnsSelectionDialog : RFRibbonDialogWindow
    {
        #region Private Vars

        /// <summary>
        /// Visibility of each listed column when SetReportView ran; Undo writes these back.
        /// </summary>
        private Dictionary<ReportColumn, Visibility> OriginalVisibilities = new Dictionary<ReportColumn, Visibility>();
        /// <summary>
        /// The grid's full column collection, set in OnLoaded; it stays null until then, and
        /// btnOk_IsEnabled does nothing while it is.
        /// </summary>
        private ObservableCollection<DataGridColumn> ReportColumns;

        #endregion

        public ReportColumnsSelectionDialog()
            : this(null)
        {
        }

        public ReportColumnsSelectionDialog(IRFCommandService cmdService)
            : base(cmdService)
        {
            InitializeComponent();
            lstChooseColumn.GotFocus += new RoutedEventHandler(lstChooseColumn_GotFocus);
            lstSelectedColumn.GotFocus += new RoutedEventHandler(lstSelectedColumn_GotFocus);
            this.Loaded += OnLoaded;
        }

        protected override void OnClosingByX(CancelEventArgs e)
        {
            Undo();
            base.OnClosingByX(e);
        }

        #region Event Handlers

        /// <summary>
        /// Clearing the other list's selection on focus leaves at most one list with a selected
        /// column.
        /// </summary>
        private void lstSelectedColumn_GotFocus(object sender, RoutedEventArgs e)
        {
            lstChooseColumn.UnselectAll();
        }

        private void lstChooseColumn_GotFocus(object sender, RoutedEventArgs e)
        {
            lstSelectedColumn.UnselectAll();
        }

        #endregion

        #region Private Properties

        private ReportView ReportView { get; set; }

        #endregion

        internal void SetReportView(IReportView view)
        {
            if(view != null && view is ReportView)
            {
                ReportView = view as ReportView;
                // Only columns that are enabled and that the user may hide take part; the rest are
                // neither listed nor restored.
                IEnumerable<ReportColumn> rvc = (view as ReportView).Columns
                                                                    .Where(c => c.IsEnabled && c.CanUserHide);
                foreach(ReportColumn dgc in rvc)
                {
                    OriginalVisibilities.Add(dgc, dgc.Visibility);
                }

                // The chooser filter is "not Visible", so columns that start Collapsed appear here
                // too, next to ones hidden in this dialog.
                lstChooseColumn.ItemsSource =
                    CollectionViewSource.GetDefaultView(rvc.Where(c => c.Visibility != Visibility.Visible)
                                                           .OrderBy(c => c.DisplayIndex));
                lstChooseColumn.DisplayMemberPath = "Header";

                lstSelectedColumn.ItemsSource =
                    CollectionViewSource.GetDefaultView(rvc.Where(c => c.Visibility == Visibility.Visible)
                                                           .OrderBy(c => c.DisplayIndex));
                lstSelectedColumn.DisplayMemberPath = "Header";
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Undo();
            this.Close();
        }

        private void Undo()
        {
            foreach (KeyValuePair<ReportColumn, Visibility> originalVisibility in OriginalVisibilities)
            {
                DataGridColumn dgc = originalVisibility.Key;
                dgc.Visibility = originalVisibility.Value;
            }
        }

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            if (lstChooseColumn.SelectedItem != null)
            {
                ReportColumn clmAll = lstChooseColumn.SelectedItem as ReportColumn;
                clmAll.Visibility = Visibility.Visible;

                // Refreshing both views re-runs their filters, so the column leaves the chooser
                // and appears among the selected columns, where it is then selected.
                RefreshLists();

                if (clmAll != null)
                {
                    lstSelectedColumn.SelectedItem = clmAll;
                }
            }
            btnOk_IsEnabled();
        }

        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            if (lstSelectedColumn.SelectedItem != null)
            {
                ReportColumn clmsel = lstSelectedColumn.SelectedItem as ReportColumn;

                // Uses Hidden rather than Collapsed; Undo still restores whatever value the column
                // started with.
                clmsel.Visibility = Visibility.Hidden;
                RefreshLists();
                if (clmsel != null)
                {
                    lstChooseColumn.SelectedItem = clmsel;
                }

            }
            btnOk_IsEnabled();
        }

        private void RefreshLists()
        {
            if(lstSelectedColumn.ItemsSource is ICollectionView)
            {
                (lstSelectedColumn.ItemsSource as ICollectionView).Refresh();
            }
            if(lstChooseColumn.ItemsSource is ICollectionView)
            {
                (lstChooseColumn.ItemsSource as ICollectionView).Refresh();
            }
            btnOk_IsEnabled();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both lists are refreshed once, after every listed column has been changed.
        /// </summary>
        private void btnAddAll_Click(object sender, RoutedEventArgs e)
        {
            if(lstChooseColumn.Items.Count > 0)
            {
                foreach(ReportColumn rc in lstChooseColumn.Items.Cast<ReportColumn>())
                {
                    rc.Visibility = Visibility.Visible;
                }
                RefreshLists();
            }
        }

        private void btnRemoveAll_Click(object sender, RoutedEventArgs e)
        {
            if(lstSelectedColumn.Items.Count > 0)
            {
                foreach (ReportColumn rc in lstSelectedColumn.Items.Cast<ReportColumn>())
                {
                    rc.Visibility = Visibility.Hidden;
                }
                RefreshLists();
            }
        }

        /// <summary>
        /// One handler serves both lists; the sender decides whether a double-click adds or
        /// removes.
        /// </summary>
        private void OnListBoxMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if(sender.Equals(lstChooseColumn))
            {
                btnAdd_Click(sender, e);
            }
            else if (sender.Equals(lstSelectedColumn))
            {
                btnRemove_Click(sender, e);
            }
        }

        /// <summary>
        /// Checks every visible column of the grid, not just the listed ones: OK is enabled as soon
        /// as one is a ReportColumn, not a ReportP13Column, can be hidden by the user and has a
        /// Binding; otherwise OK is disabled and the overlay is shown.
        /// </summary>
        private void btnOk_IsEnabled()
        {
            // Hides the overlay first, so it only stays up when the check below finds no
            // qualifying column.
            SetCustomMsg01(false);

            if (ReportColumns == null)
            {
                return;
            }

            bool btnOk_isEnabled = false;
            foreach (DataGridColumn dgc in ReportColumns.Where(dgc => dgc.Visibility == Visibility.Visible))
                {
                if(dgc is ReportColumn && !(dgc is ReportP13Column))
                    {
                    ReportColumn rc = dgc as ReportColumn;
                    if(rc.CanUserHide && rc.Binding != null)
                        {
                        btnOk_isEnabled = true;
                        break;
                    }
                }
            }

            btnOk.IsEnabled = btnOk_isEnabled;
            if (!btnOk_isEnabled)
            {
                SetCustomMsg01(true);
            }
        }

        /// <summary>
        /// Puts lstSelectedColumnFake one z-level above lstSelectedColumn to cover it, or one below
        /// to leave it behind; e.g. with the list at 0 the overlay goes to 1 when shown and to -1
        /// when hidden.
        /// </summary>
        private void SetCustomMsg01(bool toShow)
        {
            int zIdx = Panel.GetZIndex(lstSelectedColumn);
            if (toShow)
            {
                lstSelectedColumnFake.Visibility = Visibility.Visible;
                Panel.SetZIndex(lstSelectedColumnFake, zIdx + 1);
            }
            else
            {
                lstSelectedColumnFake.Visibility = Visibility.Hidden;
                Panel.SetZIndex(lstSelectedColumnFake, zIdx - 1);
            }

        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (ReportView != null && ReportView.ReportDataListView != null)
            {
                ReportColumns = (ReportView.ReportDataListView as DataGrid).Columns;

                // Copies the real list's grid cell and margin to the overlay so it lines up
                // exactly over the list it covers.
                List<DependencyProperty> dps = new List<DependencyProperty>();
                dps.Add(Grid.ColumnProperty);
                dps.Add(Grid.RowProperty);
                dps.Add(Grid.MarginProperty);

                foreach (DependencyProperty dp in dps)
                {
                    object value = lstSelectedColumn.GetValue(dp);
                    lstSelectedColumnFake.SetValue(dp, value);
                }
            }
            // Runs even when ReportView is unset, which at least hides the overlay.
            btnOk_IsEnabled();
        }
    }
}
