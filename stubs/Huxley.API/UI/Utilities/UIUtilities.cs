// Stand-in for the host's UI utilities: message boxes, help, the browser, and WPF tree and
// dispatcher helpers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using VALNEVIK.Huxley.Utilities;

namespace VALNEVIK.Huxley.UI.Utilities
{
    public enum MessageBoxAlertType
    {
        Information,
        Warning,
        Error,
        ProblemDetected
    }

    public enum MessageBoxAlertButtons
    {
        OK,
        YesNo,
        RetryCancel
    }

    public static class MessageBoxAlert
    {
        public static DialogResult Show(MessageBoxAlertType alertType, string message, string title = null, MessageBoxAlertButtons buttons = MessageBoxAlertButtons.OK, IWin32Window owner = null)
        {
            var icon = alertType == MessageBoxAlertType.Information ? MessageBoxIcon.Information
                : alertType == MessageBoxAlertType.Warning ? MessageBoxIcon.Warning : MessageBoxIcon.Error;
            return System.Windows.Forms.MessageBox.Show(owner, message, title ?? alertType.ToString(), (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), buttons.ToString()), icon);
        }

        public static DialogResult Show(MessageBoxAlertType alertType, string message, MessageBoxAlertButtons buttons)
        {
            return Show(alertType, message, null, buttons);
        }

        /// <summary>
        /// Shows the innermost error's message, with the whole exception when details are asked for.
        /// </summary>
        public static void ShowErrorMessage(Exception exception, bool showDetails)
        {
            Show(MessageBoxAlertType.Error, showDetails ? exception.GetInnermostException().Message + Environment.NewLine + Environment.NewLine + exception : exception.GetInnermostException().Message);
        }
    }

    public static class HelpUtility
    {
        /// <summary>
        /// Opens a help topic from the Help folder beside the program.
        /// </summary>
        public static void LaunchHelp(string topic, Control parent)
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", topic);
            if (File.Exists(path))
            {
                Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
            }
        }
    }

    public sealed class BrowserUtility : IBrowserUtility, IDisposable
    {
        public void LaunchWebBrowser(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }

        public void Dispose()
        {
        }
    }

    public static class LogicalTreeHelperEx
    {
        /// <summary>
        /// Every element of type T below the parent in the logical tree, depth first.
        /// </summary>
        public static IEnumerable<T> GetChildrenByType<T>(this DependencyObject parent) where T : DependencyObject
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                if (child is T match)
                {
                    yield return match;
                }

                foreach (var descendant in child.GetChildrenByType<T>())
                {
                    yield return descendant;
                }
            }
        }

        public static T GetFirstChildrenByType<T>(this DependencyObject parent) where T : DependencyObject
        {
            return parent.GetChildrenByType<T>().FirstOrDefault();
        }

        public static void FocusMe(this UIElement element)
        {
            element.Focus();
        }
    }
}

namespace VALNEVIK.Huxley.RF.API.Core.Extensions
{
    public static class DispatcherExtensions
    {
        /// <summary>
        /// Runs the action now on the element's own thread, or queues it there from another.
        /// </summary>
        public static void IfInvokeRequired(this DispatcherObject element, Action action, DispatcherPriority priority)
        {
            if (element.CheckAccess())
            {
                action();
            }
            else
            {
                element.Dispatcher.BeginInvoke(action, priority);
            }
        }
    }
}
