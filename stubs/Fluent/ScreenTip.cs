// Stand-in for the Fluent ribbon library: the types and members the framework uses.
using System.Windows.Controls;

namespace Fluent
{
    /// <summary>
    /// A tooltip with a bold title above its text.
    /// </summary>
    public class ScreenTip : ToolTip
    {
        private readonly TextBlock _title = new TextBlock { FontWeight = System.Windows.FontWeights.Bold };
        private readonly TextBlock _text = new TextBlock { TextWrapping = System.Windows.TextWrapping.Wrap };

        public ScreenTip()
        {
            var panel = new StackPanel();
            panel.Children.Add(_title);
            panel.Children.Add(_text);
            Content = panel;
        }

        public string Title
        {
            get { return _title.Text; }
            set { _title.Text = value; }
        }

        public string Text
        {
            get { return _text.Text; }
            set { _text.Text = value; }
        }
    }
}
