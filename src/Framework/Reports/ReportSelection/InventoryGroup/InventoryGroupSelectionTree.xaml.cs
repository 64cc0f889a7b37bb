/*
 * Code-behind for the inventory report group; the constructor builds the XAML content and
 * OnInitialized only forwards to the base class, so the control adds no behaviour beyond its
 * markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.RF.Resources.Utilities;

namespace VALNEVIK.Huxley.RF.Framework.Reports.ReportSelection.InventoryGroup
{
    /// <summary>
    ///     Interaction logic for InventoryGroupSelectionTree.xaml
    /// </summary>
    public partial class InventoryGroupSelectionTree
    {
        public InventoryGroupSelectionTree()
        {
            this.InitializeComponent();
        }

        protected override void OnInitialized(System.EventArgs e)
        {
            base.OnInitialized(e);
        }
    }
}
