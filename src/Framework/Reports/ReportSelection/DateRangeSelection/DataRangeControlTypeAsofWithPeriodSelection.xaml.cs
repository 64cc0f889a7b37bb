/*
 * Code-behind for a user control that adds no behaviour of its own; its constructor only calls
 * InitializeComponent to build the content defined in XAML.
 */
using System.Windows.Controls;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.DateRangeSelection
{
    /// <summary>
    /// Interaction logic for DataRangeControlTypeAsofWithPeriodSelection.xaml.
    /// </summary>
    public partial class DataRangeControlTypeAsofWithPeriodSelection : UserControl
    {
        public DataRangeControlTypeAsofWithPeriodSelection()
        {
            this.InitializeComponent();
        }
    }
}
