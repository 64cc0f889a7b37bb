// Stand-ins for the host's presentation controls and ribbon commands.
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Controls
{
    public class RFDocumentViewer : DocumentViewer
    {
    }

    public class RFDatePicker : DatePicker
    {
    }

    public class RFRibbonComboBox : ComboBox, Microsoft.Windows.Controls.Ribbon.IRibbonControl
    {
    }

    /// <summary>
    /// An error message that shows in red until it is hidden.
    /// </summary>
    public class RFBlinkyMessage : ContentControl
    {
        public RFBlinkyMessage()
        {
            Foreground = System.Windows.Media.Brushes.Red;
            Visibility = System.Windows.Visibility.Collapsed;
        }

        public void ShowError(string message)
        {
            Content = message;
            Visibility = System.Windows.Visibility.Visible;
        }

        public void Hide()
        {
            Visibility = System.Windows.Visibility.Collapsed;
        }
    }
}

namespace VALNEVIK.Huxley.RF.Core.Presentation.Design.Commands
{
    /// <summary>
    /// What a ribbon command is executed with.
    /// </summary>
    public class RFCommandParam
    {
        public RFCommandParam(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }
    }

    /// <summary>
    /// A named ribbon command; WPF asks it again whether it can run whenever input changes.
    /// </summary>
    public class RFCommand : ICommand
    {
        private readonly Action<RFCommandParam> _execute;
        private readonly Func<RFCommandParam, bool> _canExecute;

        public RFCommand(string name, Action<RFCommandParam> execute, Func<RFCommandParam, bool> canExecute)
        {
            Name = name;
            _execute = execute;
            _canExecute = canExecute;
        }

        public string Name { get; }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(new RFCommandParam(parameter));
        }

        public void Execute(object parameter)
        {
            _execute(new RFCommandParam(parameter));
        }
    }
}
