// Stand-in for the host's ribbon controls built on the WPF ribbon library: the page size gallery
// and the page scale spinner.
using System;
using System.Printing;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Windows.Controls.Ribbon;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.MSRibbon
{
    public class RFRibbonMenuButtonGalleryCategory : RibbonGalleryCategory
    {
    }

    /// <summary>
    /// A gallery item with an icon beside its content, carrying the value it stands for.
    /// </summary>
    public class RFRibbonMenuButtonGalleryItem : RibbonGalleryItem
    {
        private readonly Image _icon = new Image { Width = 32, Height = 32 };
        private readonly ContentPresenter _content = new ContentPresenter();

        public RFRibbonMenuButtonGalleryItem()
        {
            var panel = new DockPanel();
            panel.Children.Add(_icon);
            panel.Children.Add(_content);
            base.Content = panel;
        }

        public new object Content
        {
            get { return _content.Content; }
            set { _content.Content = value; }
        }

        public ImageSource Icon
        {
            get { return _icon.Source; }
            set { _icon.Source = value; }
        }

        public object Parameter { get; set; }

        /// <summary>
        /// A click chooses the item's value through the window view model's page size command.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            var command = (DataContext as ViewModels.RFRibbonWindowViewModel)?.SetPageSizeCommand;
            if (command != null && command.CanExecute(Parameter))
            {
                command.Execute(Parameter);
            }
        }
    }

    /// <summary>
    /// A whole-number spinner.
    /// </summary>
    public class RFRibbonUpDown : StackPanel
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(int), typeof(RFRibbonUpDown), new PropertyMetadata(100, (d, e) => ((RFRibbonUpDown)d)._text.Text = e.NewValue.ToString()));

        private readonly TextBox _text = new TextBox { Width = 40, Text = "100" };

        public RFRibbonUpDown()
        {
            Orientation = Orientation.Horizontal;
            var down = new Button { Content = "-" };
            var up = new Button { Content = "+" };
            down.Click += (s, e) => Value--;
            up.Click += (s, e) => Value++;
            _text.LostFocus += (s, e) =>
            {
                int value;
                Value = int.TryParse(_text.Text, out value) ? value : Value;
            };
            Children.Add(down);
            Children.Add(_text);
            Children.Add(up);
        }

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }

    public class RFRibbonMenuButton : Microsoft.Windows.Controls.Ribbon.RibbonMenuButton
    {
    }
}

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls.RibbonComponents
{
    public static class PageSizeExtensions
    {
        /// <summary>
        /// "ISOA4" reads "ISO A4", "NorthAmericaLetter" reads "North America Letter".
        /// </summary>
        public static string ToPageSizeFriendlyName(this PageMediaSizeName? pageMediaSizeName)
        {
            return pageMediaSizeName == null ? string.Empty : Regex.Replace(pageMediaSizeName.ToString(), "(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])", " ");
        }

        /// <summary>
        /// A length in device-independent pixels (1/96 inch) in centimetres, to one decimal.
        /// </summary>
        public static double ToCm(this double? pixels)
        {
            return Math.Round((pixels ?? 0) / 96 * 2.54, 1);
        }
    }
}
