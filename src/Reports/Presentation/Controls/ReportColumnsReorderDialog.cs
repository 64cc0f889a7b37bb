/*
 * Lets the user reorder a report's visible, titled columns by moving one selected column a step
 * left or right, writing straight to each column's DisplayIndex. SetReportView must run first: it
 * captures the view's columns, records the starting DisplayIndex of each listed column, and binds
 * the list to a view sorted by DisplayIndex. The Up and Down buttons feed ChangeOrder, which picks
 * a neighbour to trade places with and then refreshes the sorted view. Closing with Cancel or the
 * window's X replays the recorded indexes through Undo, while OK keeps the new order.
 */
using VALNEVIK.Huxley.RF.API.Core.Services;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base;
using VALNEVIK.Huxley.RF.Reports.Views.Base;
using VALNEVIK.Huxley.RF.Reports.Views.Base.ViewComponents;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VALNEVIK.Huxley.RF.Reports.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for ReportColumnsReorderDialog.xaml
    /// </summary>
    public partial class ReportColumnsReorderDialog : RFRibbonDialogWindow
    {
        #region Enums

        /// <summary>
        /// Direction passed from the Up and Down button handlers to ChangeOrder; left means a lower
        /// DisplayIndex.
        /// </summary>
        private enum TowardDirections
        {
            TowardRight,
            TowardLeft
        }

        #endregion

        #region Private Vars

        /// <summary>
        /// Starting DisplayIndex of each listed column, filled once by SetReportView; Add throws if
        /// a column is already recorded, so that method is meant to run once per dialog.
        /// </summary>
        private Dictionary<ReportColumn, int> OriginalIndexes = new Dictionary<ReportColumn, int>();

        #endregion

        public ReportColumnsReorderDialog()
            : this(null)
        {
        }

        public ReportColumnsReorderDialog(IRFCommandService cmdService)
            : base(cmdService)
        {
            InitializeComponent();
            lstChooseColumn.SelectionChanged += lstChooseColumn_SelectionChanged;
        }

        protected override void OnClosingByX(CancelEventArgs e)
        {
            Undo();
            base.OnClosingByX(e);
        }

        #region Event Handlers

        /// <summary>
        /// Enables Up and Down from the column's DisplayIndex among all the view's columns, not
        /// from its place in the list; with 5 columns, index 0 disables Up and index 4 disables
        /// Down.
        /// </summary>
        private void lstChooseColumn_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            bool btnUpIsEnabled = false;
            bool btnDownIsEnabled = false;
            if (lstChooseColumn.SelectedItem != null)
            {
                DataGridColumn dgcSelected = (ReportColumn)lstChooseColumn.SelectedItem;
                btnUpIsEnabled = dgcSelected.DisplayIndex > 0;
                btnDownIsEnabled = dgcSelected.DisplayIndex < AllColumns.Count() - 1;
            }

            btnUp.IsEnabled = btnUpIsEnabled;
            btnDown.IsEnabled = btnDownIsEnabled;
        }

        #endregion

        #region Private Properties

        private IEnumerable<ReportColumn> VisibleColumns { get; set; }

        private IEnumerable<ReportColumn> AllColumns { get; set; }

        private ReportView ReportView { get; set; }

        #endregion

        internal void SetReportView(IReportView view)
        {
            if (view != null && view is ReportView)
            {
                ReportView = view as ReportView;
                AllColumns = ReportView.Columns;
                // Lazy query over the view's columns, so each read rechecks enabled state,
                // visibility and a non-empty header.
                VisibleColumns = AllColumns.Where(c => c.IsEnabled && c.Visibility == Visibility.Visible
                                                    && c.Header != null && !String.IsNullOrEmpty(c.Header.ToString()));

                if (VisibleColumns != null)
                {
                    foreach (ReportColumn dgc in VisibleColumns)
                    {
                        OriginalIndexes.Add(dgc, dgc.DisplayIndex);
                    }

                    // Sorting the default view by DisplayIndex keeps the list in on-screen order;
                    // ChangeOrder calls Refresh so the list re-sorts after each move.
                    ICollectionView dataView = CollectionViewSource.GetDefaultView(VisibleColumns);
                    dataView.SortDescriptions.Add(new SortDescription("DisplayIndex", ListSortDirection.Ascending));
                    lstChooseColumn.ItemsSource = dataView;
                    lstChooseColumn.DisplayMemberPath = "Header";
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Undo();
            this.Close();
        }

        /// <summary>
        /// Restores positions in ascending order of the saved index, because setting one
        /// DisplayIndex makes the DataGrid shift the others, and placing the lower ones first keeps
        /// earlier restores from being moved again.
        /// </summary>
        private void Undo()
        {
            foreach(KeyValuePair<ReportColumn,int> origIndx in OriginalIndexes.OrderBy(o => o.Value))
            {
                DataGridColumn dgc = origIndx.Key;
                dgc.DisplayIndex = origIndx.Value;
            }
        }

        private void btnUp_Click(object sender, RoutedEventArgs e)
        {
            ChangeOrder(TowardDirections.TowardLeft);
        }

        private void btnDown_Click(object sender, RoutedEventArgs e)
        {
            ChangeOrder(TowardDirections.TowardRight);
        }

        /// <summary>
        /// Trades places with the selected column's neighbour in the sorted list, or, at either end
        /// of the list, with the nearest enabled visible column outside it, such as one with an
        /// empty header.
        /// </summary>
        private void ChangeOrder(TowardDirections direction)
        {
            if (lstChooseColumn.SelectedIndex < 0)
            {
                return;
            }

            bool towardRight = direction == TowardDirections.TowardRight;
            bool checkInBetween = true;

            ReportColumn clmSelected = (ReportColumn)lstChooseColumn.SelectedItem;
            // Position in the sorted list, which can differ from DisplayIndex when unlisted
            // columns sit between listed ones.
            int cIdx = lstChooseColumn.Items.IndexOf(clmSelected);
            ReportColumn clmToSwap = null;
            if (towardRight)
            {
                if (cIdx < lstChooseColumn.Items.Count - 1)
                {
                    clmToSwap = (ReportColumn)lstChooseColumn.Items[cIdx + 1];
                }
                else
                {
                    // The target found below is already the nearest such column, so the gap check
                    // is skipped.
                    checkInBetween = false;
                    // It is last column, we have to go to the end of the group.
                    var fTarget = AllColumns.Where(c => clmSelected.DisplayIndex < c.DisplayIndex
                                                     && c.IsEnabled && c.Visibility == Visibility.Visible)
                                            .OrderBy(c => c.DisplayIndex);
                    if (fTarget.Count() > 0)
                    {
                        clmToSwap = fTarget.First();
                    }
                }
            }
            else
            {
                if (cIdx > 0)
                {
                    clmToSwap = (ReportColumn)lstChooseColumn.Items[cIdx - 1];
                }
                else
                {
                    checkInBetween = false;
                    // It is first column, we have to go to the start of the group.
                    var fTarget = AllColumns.Where(c => c.DisplayIndex < clmSelected.DisplayIndex
                                                     && c.IsEnabled && c.Visibility == Visibility.Visible)
                                            .OrderBy(c => c.DisplayIndex);
                    if (fTarget.Count() > 0)
                    {
                        clmToSwap = fTarget.Last();
                    }
                }
            }
            // Null when no enabled visible column lies further in that direction.
            if (clmToSwap == null)
            {
                return; // It cannot go any further.
            }

            // Make sure leftCol and rightCol is assigned correctly.
            ReportColumn leftCol, rightCol;
            leftCol = towardRight ? clmSelected : clmToSwap;
            rightCol = towardRight ? clmToSwap : clmSelected;
            int dIdxL = leftCol.DisplayIndex;
            int dIdxR = rightCol.DisplayIndex;

            // There might be some hidden columns in between.
            if (checkInBetween && dIdxL + 1 < dIdxR)
            {
                var colInBetween = AllColumns.Where(c => dIdxL < c.DisplayIndex
                                                      && c.DisplayIndex < dIdxR
                                                      && c.IsEnabled && c.Visibility == Visibility.Visible)
                                       .OrderBy(c => c.DisplayIndex);
                if (colInBetween.Count() > 0)
                {
                    if(towardRight)
                    {
                        rightCol = colInBetween.First();
                    }
                    else
                    {
                        leftCol = colInBetween.Last();
                    }
                }
            }

            // Move one step toward the requested direction
            if (towardRight)
            {
                leftCol.DisplayIndex = rightCol.DisplayIndex;
            }
            else
            {
                rightCol.DisplayIndex = leftCol.DisplayIndex;
            }
            (lstChooseColumn.ItemsSource as ICollectionView).Refresh();

            // Selects the moved column again after the refresh, so repeated clicks keep acting on
            // it.
            lstChooseColumn.SelectedItem = clmSelected;
        }

        /// <summary>
        /// Keeps the new order: unlike Cancel and the X button, OK does not call Undo.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
