/*
 * Code-behind for the payroll report group, whose constructor skips InitializeComponent when
 * running inside a designer, so the markup is only loaded at run time.
 */
using System.ComponentModel;
using System.Windows;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.PayrollGroup
{
    /// <summary>
    /// Interaction logic for PayrollGroupSelectionTree.xaml
    /// </summary>
    public partial class PayrollGroupSelection
    {
        public PayrollGroupSelection()
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            this.InitializeComponent();
        }
    }
}
