/*
 * Backs a XAML user control; the constructor just calls InitializeComponent, so everything the
 * control shows is defined in the markup.
 */
using System.Windows.Controls;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.DateRangeSelection
{
    /// <summary>
    /// Interaction logic for DateRangeControlTypeFromTo.xaml.
    /// </summary>
    public partial class DateRangeControlTypeFromTo : UserControl
    {
        public DateRangeControlTypeFromTo()
        {
            this.InitializeComponent();
        }
    }
}
