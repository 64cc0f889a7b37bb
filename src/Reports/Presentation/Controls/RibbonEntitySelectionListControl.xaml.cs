/*
 * A ribbon combo box that adds no behaviour of its own beyond loading its XAML markup in the
 * constructor.
 */
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.RF.Core.Presentation.Controls;

namespace VALNEVIK.Huxley.RF.Reports.Presentation.Controls
{
    /// <summary>
    /// Interaction logic for RibbonEntitySelectionListControl.xaml
    /// </summary>
    public partial class RibbonEntitySelectionListControl : RFRibbonComboBox
    {
        public RibbonEntitySelectionListControl()
        {
            InitializeComponent();
        }
    }
}
