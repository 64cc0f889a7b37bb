// Stand-in for the host report library's report views: the report's rows in a grid, or its
// no-records message.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.RF.API.Reports.Views;
using VALNEVIK.Huxley.RF.Core.Presentation.Views;
using VALNEVIK.Huxley.RF.Reports.ViewModels.Base;

namespace VALNEVIK.Huxley.RF.Reports.Views.Base
{
    public class ReportView : RFViewBase, IReportView
    {
        public const string NoRecordMessage = "There are no records for the selected filters.";

        private readonly ReportWorkspaceViewModel _workspace;

        public ReportView(ReportWorkspaceViewModel workspace)
        {
            _workspace = workspace;
            Children.Add(new DataGrid { ItemsSource = workspace.ReportDataViewModel.DataCollectionView, IsReadOnly = true });
            Children.Add(new TextBlock { Text = NoRecordMessageText, Visibility = HasData ? Visibility.Collapsed : Visibility.Visible });
            // The data is bound before the view is shown, so it is fully loaded once the view is.
            Loaded += (s, e) => DataLoadProgressChanged?.Invoke(this, new ProgressChangedEventArgs(100, null));
        }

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
