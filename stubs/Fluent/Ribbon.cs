// Stand-in for the Fluent ribbon library: a ribbon is a tab control whose tabs hold group boxes of
// controls, with the backstage menu and the quick access items above the tabs.
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Fluent
{
    public class Ribbon : TabControl
    {
        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(UIElement), typeof(Ribbon));

        static Ribbon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(Ribbon), new FrameworkPropertyMetadata(typeof(Ribbon)));
        }

        public Ribbon()
        {
            SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource == this)
                {
                    SelectedTabChanged?.Invoke(this, e);
                }
            };
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(Ribbon));

        /// <summary>
        /// The title shown above the ribbon.
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public UIElement Menu
        {
            get { return (UIElement)GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        public ObservableCollection<QuickAccessMenuItem> QuickAccessItems { get; } = new ObservableCollection<QuickAccessMenuItem>();

        public RibbonTabItem SelectedTabItem
        {
            get { return SelectedItem as RibbonTabItem; }
            set { SelectedItem = value; }
        }

        public event EventHandler SelectedTabChanged;

        /// <summary>
        /// Lets every ribbon lay itself out again, as after its items change.
        /// </summary>
        public static void ResetState()
        {
            foreach (var ribbon in Application.Current?.Windows.OfType<Window>().SelectMany(w => w.GetChildren<Ribbon>()) ?? Enumerable.Empty<Ribbon>())
            {
                ribbon.InvalidateMeasure();
            }
        }
    }

    internal static class TreeExtensions
    {
        public static System.Collections.Generic.IEnumerable<T> GetChildren<T>(this DependencyObject parent) where T : DependencyObject
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                if (child is T match)
                {
                    yield return match;
                }

                foreach (var descendant in child.GetChildren<T>())
                {
                    yield return descendant;
                }
            }
        }
    }

    /// <summary>
    /// A ribbon tab lays its group boxes out side by side.
    /// </summary>
    [ContentProperty("Groups")]
    public class RibbonTabItem : TabItem
    {
        public RibbonTabItem()
        {
            var groups = new ItemsControl { ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(StackPanel))) };
            groups.ItemsPanel.VisualTree.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            groups.ItemsSource = Groups;
            Content = groups;
        }

        public ObservableCollection<object> Groups { get; } = new ObservableCollection<object>();
    }

    public class RibbonGroupBox : HeaderedItemsControl
    {
        public RibbonGroupBox()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
        }
    }

    public class Backstage : ContentControl
    {
    }

    public class BackstageTabControl : ItemsControl
    {
    }

    public class Button : System.Windows.Controls.Button
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    public class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        public object Header
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    public class MenuItem : System.Windows.Controls.MenuItem
    {
    }

    /// <summary>
    /// A button that opens its items below it.
    /// </summary>
    public class DropDownButton : System.Windows.Controls.MenuItem
    {
    }

    public class Gallery : ItemsControl
    {
    }

    /// <summary>
    /// A gallery item runs its command when clicked.
    /// </summary>
    public class GalleryItem : ContentControl
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(GalleryItem));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        public object CommandParameter { get; set; }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }
    }

    /// <summary>
    /// Puts a copy of the target control in the quick access toolbar while it is checked.
    /// </summary>
    public class QuickAccessMenuItem : System.Windows.Controls.MenuItem
    {
        public static readonly DependencyProperty TargetProperty =
            DependencyProperty.Register("Target", typeof(UIElement), typeof(QuickAccessMenuItem));

        public UIElement Target
        {
            get { return (UIElement)GetValue(TargetProperty); }
            set { SetValue(TargetProperty, value); }
        }

        /// <summary>
        /// In this stub a click only raises Click on a target that is a button, and checking the
        /// item adds nothing to any toolbar. In Fluent, a checked QuickAccessMenuItem shows a copy
        /// of its target in the quick access toolbar.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();
            (Target as System.Windows.Controls.Primitives.ButtonBase)?.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));
        }
    }

    public static class KeyTip
    {
        public static readonly DependencyProperty KeysProperty =
            DependencyProperty.RegisterAttached("Keys", typeof(string), typeof(KeyTip));
    }
}
