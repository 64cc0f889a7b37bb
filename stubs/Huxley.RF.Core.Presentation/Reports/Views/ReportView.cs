// Stand-in for the host report library's report views: the report's rows in a grid with its
// columns, or its no-records message.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using VALNEVIK.Huxley.RF.API.Reports.Models;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;
using VALNEVIK.Huxley.RF.Reports.Views.Base.ViewComponents;

namespace VALNEVIK.Huxley.RF.Reports.Views.Base
{
    public class ReportView : RFViewBase, IReportView
    {
        public const string NoRecordMessage = "There are no records for the selected filters.";

        private readonly ReportWorkspaceViewModel _workspace;

        public ReportView(ReportWorkspaceViewModel workspace)
        {
            _workspace = workspace;
            ReportDataListView = new DataGrid { ItemsSource = workspace.ReportDataViewModel.DataCollectionView, IsReadOnly = true, AutoGenerateColumns = false };
            ReportDataListView.Columns.Add(new ReportColumn { Header = "Details", Binding = new Binding(nameof(ReportRow.Text)) });
            Children.Add(ReportDataListView);
            Children.Add(new TextBlock { Text = NoRecordMessageText, Visibility = HasData ? Visibility.Collapsed : Visibility.Visible });
            // The data is bound before the view is shown, so it is fully loaded once the view is.
            Loaded += (s, e) => DataLoadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(100, null));
        }

        public DataGrid ReportDataListView { get; }

        public IEnumerable<ReportColumn> Columns => ReportDataListView.Columns.OfType<ReportColumn>();

        public ReportDataViewModel DataViewModel => _workspace.ReportDataViewModel;

        public bool HasData => !_workspace.ReportDataViewModel.DataCollectionView.IsEmpty;

        public string NoRecordMessageText => NoRecordMessage;

        public event ProgressChangedEventHandler DataLoadProgressChanged;
    }

    /// <summary>
    /// A report view that is not a table.
    /// </summary>
    public interface INonTableReportView
    {
    }
}

namespace VALNEVIK.Huxley.RF.Reports.Views.Base.ViewComponents
{
    /// <summary>
    /// A report column the user may hide, reorder and sort by.
    /// </summary>
    public class ReportColumn : DataGridTextColumn
    {
        public bool IsEnabled { get; set; } = true;

        public bool CanUserHide { get; set; } = true;

        /// <summary>
        /// The field the column sorts by, when it is not the one it shows.
        /// </summary>
        public string UseThisFieldForSorting { get; set; }
    }

    /// <summary>
    /// The column of a report's thirteenth period, which follows the period 13 option.
    /// </summary>
    public class ReportP13Column : ReportColumn
    {
    }
}
