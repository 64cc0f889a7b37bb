/*
 * Lets the user edit the multi-level sort of a report grid. SetReportView builds the list of
 * offered columns from the grid's sortable columns and, for IRFSortingEx models, SortableField
 * properties. It then turns the collection view's current sort descriptions into level rows in
 * icSortLevels. Adding a level, removing one and changing a column choice all run ForceValidation,
 * which checks each ReportColumnSortItem against the others and shows or hides the error message
 * in its row. OK rewrites the view's SortDescriptions in row order and raises the model's sorting
 * event. SetReportView must run before Add or OK, because they read AllColumns and ReportView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using VALNEVIK.Huxley.RF.API.Core.Services;
using VALNEVIK.Huxley.RF.API.Reports.Models;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents.Base;
using VALNEVIK.Huxley.RF.Core.Presentation.Extensions;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Data.DataModels;
using System.Reflection;
using System.Windows.Controls.Primitives;
using VALNEVIK.Huxley.RF.Reports.Views.Base;

using VALNEVIK.Huxley.RF.Reports.Views.Base.ViewComponents;
using System.ComponentModel;
using VALNEVIK.Huxley.RF.API.Reports.DataModels;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.RF.Reports.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for ReportColumnSortingDialog.xaml
    /// </summary>
    public partial class ReportColumnSortingDialog : RFRibbonDialogWindow
    {
        /// <summary>
        /// Chains to the main constructor with a null command service.
        /// </summary>
        public ReportColumnSortingDialog() : this(null)
        {
        }
        public ReportColumnSortingDialog(IRFCommandService commandService)
            : base(commandService)
        {
            InitializeComponent();

            // LayoutUpdated fires after each layout pass, so the first row's remove button is
            // re-checked once added or removed rows have their containers generated.
            icSortLevels.LayoutUpdated += icSortLevels_LayoutUpdated;
        }

        /// <summary>
        /// Hides the remove button of the first item when it is the only one
        /// </summary>
        private void icSortLevels_LayoutUpdated(object sender, EventArgs e)
        {
            HandlingWhenOnly1Item();
        }

        /// <summary>
        /// Collapses the first row's btnRemove when it is the only level and shows it otherwise, so
        /// the last level cannot be removed. Only the first item's button is touched. The method
        /// quits quietly when there are no items, the container is not generated yet, or the
        /// template holds no such button.
        /// </summary>
        private void HandlingWhenOnly1Item()
        {
            int count = icSortLevels.Items.Count;
            if (icSortLevels.Items.Count == 0)
            {
                return;
            }

            var template = icSortLevels.ItemTemplate;
            // ContainerFromItem returns null until the generator has built the row; the next
            // LayoutUpdated tries again.
            var presenter = icSortLevels.ItemContainerGenerator.ContainerFromItem(icSortLevels.Items[0]) as ContentPresenter;
            if (presenter == null)
            {
                return;
            }

            const string BUTTON_REMOVE = "btnRemove";
            var element = template.FindName(BUTTON_REMOVE, presenter);
            if (element == null || !(element is Button))
            {
                return;
            }

            (element as Button).Visibility = count == 1 ? Visibility.Collapsed : Visibility.Visible;
        }

        private ReportView ReportView { get; set; }
        private List<ColumnEntry> AllColumns { get; set; }
        private List<ReportColumnSortItem> SortItems { get; set; }

        /// <summary>
        /// Stores the view and seeds the level rows. Levels are appended to icSortLevels without
        /// clearing any rows already there, and nothing is seeded when the items source is not a
        /// sortable ICollectionView.
        /// </summary>
        internal void SetReportView(ReportView view)
        {
            ReportView = view;

            if (view != null)
            {
                List<string> columnNames = PopulateAllColumns();

                ICollectionView collectionView = (view.ReportDataListView.ItemsSource as ICollectionView);
                if (collectionView != null && collectionView.CanSort)
                {
                    SortItems = new List<ReportColumnSortItem>();
                    int index = 0;

                    // Iterating through the collection view's sort description instead of datalist view's columns is so that secondary sorting (triggered by other itemsview) will remain
                    foreach (SortDescription sortItem in collectionView.SortDescriptions)
                    {
                        // Descriptions whose property is not in the offered list get no row, and
                        // index only advances for kept ones, so indices run 0, 1, 2… For example,
                        // descriptions A, X, B with X not offered give A index 0 and B index 1.
                        if (columnNames.Contains(sortItem.PropertyName))
                        {
                            ReportColumnSortItem item = CreateSortLevelItem(sortItem, index);
                            icSortLevels.Items.Add(item);
                            index++;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Seeds a row from an existing sort description; every row shares the same AllColumns list
        /// as its choices.
        /// </summary>
        private ReportColumnSortItem CreateSortLevelItem(SortDescription sortItem, int index)
        {
            return new ReportColumnSortItem()
            {
                Columns = this.AllColumns,
                Index = index,
                Order = sortItem.Direction,
                Column = sortItem.PropertyName
            };
        }

        /// <summary>
        /// New rows start with the empty column and ascending order from the item's defaults, so
        /// they fail validation until a column is chosen.
        /// </summary>
        private ReportColumnSortItem CreateSortLevelItem(int index)
        {
            return new ReportColumnSortItem()
            {
                Columns = this.AllColumns,
                Index = index
            };
        }

        /// <summary>
        /// Fills AllColumns and returns the matching property names in the same order. A grid
        /// column is offered only if it is user-sortable, visible, a DataGridTextColumn with a
        /// binding, and not a disabled ReportColumn. A non-blank UseThisFieldForSorting replaces
        /// the binding path, and a null header gives empty display text.
        /// </summary>
        private List<string> PopulateAllColumns()
        {
            var columnNames = new List<string>();
            AllColumns = new List<ColumnEntry>();

            foreach (DataGridColumn column in ReportView.ReportDataListView.Columns)
            {
                if (column.CanUserSort && column.Visibility == Visibility.Visible)
                {
                    DataGridTextColumn textColumn = column as DataGridTextColumn;
                    if (textColumn != null && textColumn.Binding != null)
                    {
                        string propertyName = (textColumn.Binding as Binding).Path.Path;
                        if (column is ReportColumn)
                        {
                            ReportColumn col = column as ReportColumn;
                            if (col.IsEnabled == false)
                            {
                                continue;
                            }

                            if (col.UseThisFieldForSorting.IsBlank() == false)
                            {
                                propertyName = col.UseThisFieldForSorting;
                            }
                        }

                        ColumnEntry entry = new ColumnEntry() { ColumnText = (column.Header != null ? column.Header.ToString() : string.Empty), ColumnPropName = propertyName };
                        AllColumns.Add(entry);
                        columnNames.Add(propertyName);
                    }
                }
            }

            Type dataModelType = ReportView.DataViewModel.DataModelType;
            // Models implementing IRFSortingEx also offer every property marked SortableField,
            // even without a grid column, once; a blank Description falls back to the property
            // name.
            if (dataModelType.GetInterface(typeof(IRFSortingEx).FullName) != null)
            {
                Dictionary<PropertyInfo, SortableFieldAttribute> propertyWithSortable = dataModelType.GetPropertiesWithSpecificAttribute<SortableFieldAttribute>();
                foreach (PropertyInfo prop in propertyWithSortable.Keys)
                {
                    if (columnNames.Contains(prop.Name))
                    {
                        continue;
                    }

                    SortableFieldAttribute att = propertyWithSortable[prop];

                    ColumnEntry entry = new ColumnEntry() { ColumnText = (String.IsNullOrEmpty(att.Description) ? prop.Name : att.Description), ColumnPropName = prop.Name };
                    AllColumns.Add(entry);
                    columnNames.Add(prop.Name);
                }
            }

            return columnNames;
        }

        /// <summary>
        /// A level is added only when every existing level is valid and there are fewer rows than
        /// offered columns, so the row count never exceeds the number of distinct choices.
        /// </summary>
        private void btnAddLevel_Click(object sender, RoutedEventArgs e)
        {
            if (this.ForceValidation())
            {
                int allColumnsCount = this.AllColumns.Count;

                int maxIndex = -1;
                if (icSortLevels.Items.Count > 0)
                {
                    // Uses the highest Index rather than the count because removals leave gaps.
                    // With indices 0, 2, 3 remaining, the count is 3 but the new row gets 4,
                    // keeping it later than every existing level for the duplicate check.
                    maxIndex = icSortLevels.Items.OfType<ReportColumnSortItem>().Select(s => s.Index).Max();
                }
                if (icSortLevels.Items.Count < allColumnsCount)
                {
                    icSortLevels.Items.Add(CreateSortLevelItem(maxIndex + 1));
                }
            }
        }

        /// <summary>
        /// Replaces all rows with the items in SortItems.
        /// </summary>
        private void RebindItemsControl()
        {
            icSortLevels.Items.Clear();
            foreach (ReportColumnSortItem item in this.SortItems)
            {
                icSortLevels.Items.Add(item);
            }
        }

        /// <summary>
        /// Returns true only if every level passes, and true when there are no rows. Each row's
        /// error display is refreshed in the same pass.
        /// </summary>
        private bool ForceValidation()
        {
            bool valid = true;
            if (icSortLevels.Items.Count > 0)
            {
                var items = icSortLevels.Items.OfType<ReportColumnSortItem>();
                foreach (var item in items)
                {
                    // Uses &= rather than a short-circuit, so every item is still validated and
                    // its message shown after one fails.
                    valid &= item.Validate(items);
                    this.ManageBM(item);
                }
            }
            return valid;
        }

        /// <summary>
        /// Finds the row's bmError element and shows the item's Error text or hides it. Rows
        /// without a generated container, or whose template has not produced visual children yet,
        /// are left unchanged.
        /// </summary>
        private void ManageBM(ReportColumnSortItem item)
        {
            var container = icSortLevels.ItemContainerGenerator.ContainerFromItem(item);
            if (container == null || !(container is ContentPresenter))
            {
                return;
            }

            ContentPresenter presenter = container as ContentPresenter;
            if (presenter.ContentTemplate == null || VisualTreeHelper.GetChildrenCount(presenter) == 0)
            {
                return;
            }

            var bmElement = presenter.ContentTemplate.FindName("bmError", presenter);
            if (bmElement == null || !(bmElement is RFBlinkyMessage))
            {
                return;
            }
            var bmError = bmElement as RFBlinkyMessage;
            if (item.HasError)
            {
                bmError.ShowError(item.Error);
            }
            else
            {
                bmError.Hide();
            }
        }

        /// <summary>
        /// The clicked button's DataContext identifies the level to remove. Other rows keep their
        /// indices, and revalidation clears duplicate errors that pointed at the removed level.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null && btn.DataContext != null)
            {
                var item = btn.DataContext as ReportColumnSortItem;
                if (item != null)
                {
                    this.icSortLevels.Items.Remove(item);
                }
            }
            this.ForceValidation();
        }

        /// <summary>
        /// The dialog stays open only when validation fails. It closes without changes when the
        /// items source is not an ICollectionView, and also closes after an
        /// InvalidOperationException is logged.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            bool close = true;
            try
            {
                if (this.ForceValidation())
                {
                    ICollectionView collectionView = (ReportView.ReportDataListView.ItemsSource as ICollectionView);
                    if (collectionView != null)
                    {
                        // DeferRefresh folds the clear and the adds into one refresh when
                        // disposed. The sorting event is raised inside the block, so handlers run
                        // before the view re-sorts.
                        using (collectionView.DeferRefresh())
                        {
                            collectionView.SortDescriptions.Clear();
                            // Row order sets priority, with the first row as the primary sort.
                            // Rows without a column are skipped, although validation already
                            // rejects them.
                            foreach (var item in icSortLevels.Items.OfType<ReportColumnSortItem>())
                            {
                                if (string.IsNullOrEmpty(item.Column) == false)
                                {
                                    collectionView.SortDescriptions.Add(new SortDescription(item.Column, item.Order));
                                }
                            }

                            // notify that the sorting has changed
                            this.ReportView.DataViewModel.RaiseSortingEvent(this);
                        }
                    }
                }
                else
                {
                    close = false;
                }
            }
            catch (InvalidOperationException ioEx)
            {
                RFLogger.LogError(ioEx);
            }
            finally
            {
                if (close)
                {
                    this.Close();
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Revalidating on every column change makes duplicate messages appear or clear at once.
        /// </summary>
        private void cmbColumns_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ForceValidation();
        }

    }

    /// <summary>
    /// Represents one sort level row. Index decides which of two duplicate levels is reported, and
    /// errors are exposed through IDataErrorInfo and the read-only HasError dependency property.
    /// </summary>
    class ReportColumnSortItem : DependencyObject, IDataErrorInfo
    {
        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register("Index", typeof(int), typeof(ReportColumnSortItem)
           , new PropertyMetadata(0));

        /// <summary>
        /// Registered read-only, so HasError can only be set through this key.
        /// </summary>
        public static readonly DependencyPropertyKey HasErrorPropertyKey = DependencyProperty.RegisterReadOnly("HasError", typeof(bool), typeof(ReportColumnSortItem)
            , new PropertyMetadata(false));

        public static readonly DependencyProperty HasErrorProperty = HasErrorPropertyKey.DependencyProperty;

        /// <summary>
        /// Empty until a column is picked, which Validate treats as missing.
        /// </summary>
        string _column = string.Empty;
        Dictionary<string, string> errors = new Dictionary<string, string>();

        public ReportColumnSortItem()
        {
            Order = ListSortDirection.Ascending;
        }

        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            set { SetValue(IndexProperty, value); }
        }

        /// <summary>
        /// True for every level after the first by index.
        /// </summary>
        public bool IsSecondary
        {
            get { return (Index > 0); }
        }

        /// <summary>
        /// Yields one new entry per ListSortDirection value each time it is enumerated, giving the
        /// order choices for the row.
        /// </summary>
        public IEnumerable<OrderEntry> Orders
        {
            get
            {
                Array orders = Enum.GetValues(typeof(ListSortDirection));
                foreach (object order in orders)
                {
                    yield return new OrderEntry() { Direction = (ListSortDirection)order };
                }
            }
        }

        public IEnumerable<ColumnEntry> Columns
        {
            get;
            set;
        }

        public string Column
        {
            get { return _column; }
            set
            {
                _column = value;
            }
        }

        public ListSortDirection Order
        {
            get;
            set;
        }

        public string RemoveItem
        {
            get { return "Remove"; }
        }

        /// <summary>
        /// Clears earlier errors, then fails if no column is chosen, or if another level with a
        /// smaller Index uses the same column. Only the later level is flagged. For example, rows
        /// at indices 0 and 2 both on "Name": index 2 fails with the column's display text in the
        /// message, and index 0 passes. At most one message is stored, under the key "Column".
        /// </summary>
        public bool Validate(IEnumerable<ReportColumnSortItem> sortItems)
        {
            this.HasError = false;
            errors.Clear();

            if (string.IsNullOrEmpty(this.Column))
            {
                errors.Add("Column", "Column name cannot be empty.");
                this.HasError = true;
                return false;
            }

            if (sortItems != null)
            {
                // check duplication
                foreach (var otherItem in sortItems)
                {
                    if (object.ReferenceEquals(otherItem, this) == false
                        && otherItem.Index < this.Index
                        && otherItem.Column == this.Column)
                    {
                        this.HasError = true;
                        ColumnEntry colEntry = this.Columns.SingleOrDefault(c => c.ColumnPropName == this.Column);
                        // Shows the column's header text when it is in Columns, or the raw
                        // property name if not.
                        errors.Add("Column", string.Format("The column '{0}' has already been used.", (colEntry == null ? this.Column : colEntry.ColumnText)));
                        return false;
                    }
                }
            }

            return true;
        }

        public bool HasError
        {
            get { return bool.Parse(GetValue(HasErrorProperty).ToString()); }
            private set
            {
                SetValue(HasErrorPropertyKey, value);
            }
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Joins all stored messages, one per line; empty when the last validation passed.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var error in this.errors)
                {
                    sb.AppendLine(error.Value);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Returns the stored message for a property name, or an empty string; only "Column" is
        /// ever stored.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (errors.ContainsKey(columnName))
                {
                    return errors[columnName];
                }
                else
                {
                    return string.Empty;
                }
            }
        }
        #endregion
        
    }

    /// <summary>
    /// Wraps a sort direction as an entry for the order choices.
    /// </summary>
    class OrderEntry
    {
        public ListSortDirection Direction
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Pairs a column's display text with the property name that goes into the SortDescription.
    /// </summary>
    class ColumnEntry
    {
        public string ColumnPropName
        {
            get;
            set;
        }

        public string ColumnText
        {
            get;
            set;
        }
    }
}
