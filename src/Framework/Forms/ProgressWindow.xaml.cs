/*
 * Shows progress text in a window whose click handler raises CanceledEvent. Raising the event does
 * not close the window; whoever runs the work handles cancellation and calls CloseWindow.
 * CanUserCancel and ProgressText are dependency properties whose change callbacks do nothing.
 */
using System;
using System.Windows;
namespace VALNEVIK.Huxley.RF.Framework.Forms
{
    public partial class ProgressWindow : Window
    {
        /// <summary>
        /// Defaults to true, and changing it runs no code in this class.
        /// </summary>
        public static readonly DependencyProperty CanUserCancelProperty =
            DependencyProperty.Register("CanUserCancel", typeof(bool), typeof(ProgressWindow),
                                        new UIPropertyMetadata(true, OnCanUserCancelPropertyChanged));
        /// <summary>
        /// Defaults to an empty string rather than null.
        /// </summary>
        public static readonly DependencyProperty ProgressTextProperty =
            DependencyProperty.Register("ProgressText", typeof(string), typeof(ProgressWindow),
                                new UIPropertyMetadata(string.Empty, OnProgressTextPropertyChanged));
        public ProgressWindow()
        {
            InitializeComponent();
        }
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber the click does nothing, and the window stays open either way.
            if (CanceledEvent != null)
            {
                CanceledEvent(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Closes the window once the work it shows progress for is done.
        /// </summary>
        public void CloseWindow()
        {
            Close();
        }
        public event EventHandler CanceledEvent;
        public bool CanUserCancel
        {
            get { return (bool)GetValue(CanUserCancelProperty); }
            set { SetValue(CanUserCancelProperty, value); }
        }
        private static void OnCanUserCancelPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
        }
        public string ProgressText
        {
            get { return (string)GetValue(ProgressTextProperty); }
            set { SetValue(ProgressTextProperty, value); }
        }
        private static void OnProgressTextPropertyChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
