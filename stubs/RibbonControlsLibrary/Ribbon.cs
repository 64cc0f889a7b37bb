// Stand-in for the WPF ribbon control library: a ribbon is a tab control whose tabs hold groups of
// controls, with a quick access toolbar and an application menu above the tabs.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Microsoft.Windows.Controls.Ribbon
{
    /// <summary>
    /// A control that can be placed in a ribbon group.
    /// </summary>
    public interface IRibbonControl
    {
    }

    public class Ribbon : TabControl
    {
        public static readonly DependencyProperty QuickAccessToolBarProperty =
            DependencyProperty.Register("QuickAccessToolBar", typeof(RibbonQuickAccessToolBar), typeof(Ribbon));

        public static readonly DependencyProperty ApplicationMenuProperty =
            DependencyProperty.Register("ApplicationMenu", typeof(RibbonApplicationMenu), typeof(Ribbon));

        static Ribbon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(typeof(Ribbon)));
        }

        public RibbonQuickAccessToolBar QuickAccessToolBar
        {
            get { return (RibbonQuickAccessToolBar)GetValue(QuickAccessToolBarProperty); }
            set { SetValue(QuickAccessToolBarProperty, value); }
        }

        public RibbonApplicationMenu ApplicationMenu
        {
            get { return (RibbonApplicationMenu)GetValue(ApplicationMenuProperty); }
            set { SetValue(ApplicationMenuProperty, value); }
        }
    }

    /// <summary>
    /// A ribbon tab lays its groups out side by side.
    /// </summary>
    [ContentProperty("Items")]
    public class RibbonTab : TabItem
    {
        /// <summary>
        /// Unlike the library's RibbonTab, which is itself an items control of groups, this tab is
        /// a TabItem. Its groups go into the separate Items collection, which XAML children fill
        /// through ContentProperty. They are shown by a horizontal ItemsControl placed in Content,
        /// so setting Content afterwards hides them.
        /// </summary>
        public RibbonTab()
        {
            var groups = new ItemsControl { ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel))) };
            groups.ItemsPanel.VisualTree.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            groups.ItemsSource = Items;
            Content = groups;
        }

        public ObservableCollection<object> Items { get; } = new ObservableCollection<object>();
    }

    public class RibbonGroup : HeaderedItemsControl
    {
        public RibbonGroup()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }
    }

    public class RibbonQuickAccessToolBar : ItemsControl
    {
        public RibbonQuickAccessToolBar()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel)));
            ItemsPanel.VisualTree.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
        }
    }

    public class RibbonButton : Button
    {
        /// <summary>
        /// Label here is a plain property over Content, not a dependency property as it is in the
        /// ribbon library. So Label cannot be the target of a XAML binding or style setter, and a
        /// non-string Content reads back as null. The same holds for the Label properties of the
        /// toggle, radio and menu buttons below.
        /// </summary>
        public string Label
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    public class RibbonToggleButton : ToggleButton
    {
        public string Label
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    public class RibbonRadioButton : RadioButton
    {
        public string Label
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    /// <summary>
    /// A menu button shows its label and opens its items below it.
    /// </summary>
    public class RibbonMenuButton : MenuItem
    {
        public string Label
        {
            get { return Header as string; }
            set { Header = value; }
        }
    }

    public class RibbonMenuItem : MenuItem
    {
    }

    public class RibbonApplicationMenu : RibbonMenuButton
    {
    }

    public class RibbonApplicationMenuItem : RibbonMenuItem
    {
    }

    public class RibbonComboBox : ComboBox
    {
    }

    public class RibbonGallery : ItemsControl
    {
    }

    public class RibbonGalleryCategory : HeaderedItemsControl
    {
    }

    public class RibbonGalleryItem : ContentControl
    {
        public static readonly DependencyProperty KeyTipProperty =
            DependencyProperty.Register("KeyTip", typeof(string), typeof(RibbonGalleryItem));
    }
}
