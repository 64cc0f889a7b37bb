/*
 * Code-behind for a user control with no logic beyond its constructor, which calls
 * InitializeComponent to load the layout declared in the matching XAML.
 */
using System.Windows.Controls;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.DateRangeSelection
{
    /// <summary>
    /// Interaction logic for DateRangeControlTypeFromToWithPeriodSelection.xaml.
    /// </summary>
    public partial class DateRangeControlTypeFromToWithPeriodSelection : UserControl
    {
        public DateRangeControlTypeFromToWithPeriodSelection()
        {
            this.InitializeComponent();
        }
    }
}
