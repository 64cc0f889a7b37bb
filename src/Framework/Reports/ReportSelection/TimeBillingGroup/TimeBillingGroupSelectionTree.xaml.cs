/*
 * Code-behind for the time billing group selection tree: the constructor loads its XAML layout,
 * and OnInitialized simply defers to the base.
 */
using System;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.TimeBillingGroup
{
    public partial class TimeBillingGroupSelectionTree
    {     
        public TimeBillingGroupSelectionTree()
        {
            InitializeComponent();
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
        }
    }
}
