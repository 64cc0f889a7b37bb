/*
 * Code-behind for a user control whose only logic is the constructor loading its XAML layout
 * through InitializeComponent.
 */
using System.Windows.Controls;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.DateRangeSelection
{
    /// <summary>
    /// Interaction logic for DateRangeControlTypeAsof.xaml.
    /// </summary>
    public partial class DateRangeControlTypeAsOf : UserControl
    {
        public DateRangeControlTypeAsOf()
        {
            this.InitializeComponent();
        }
    }
}
