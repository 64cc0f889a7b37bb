/*
 * A plain WPF window that fills the IRFApplicationWindow contract, which RFFactory's close loop
 * calls through CloseWindow. It also supplies an attached HoverHelpId property. Setting that
 * property on any element looks up ribbon hover help through HoverHelpUtil and, when help is
 * found, replaces the element's ToolTip with a left-aligned screen tip.
 */
using System;
using System.Windows;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.Resources.Utilities;
using Fluent;

namespace VALNEVIK.Huxley.RF.Framework
{
    /// <summary>
    /// A window for showing company/filter selection services.
    /// </summary>
    public class RFSelectionWindow : Window, IRFApplicationWindow
    {
        /// <summary>
        /// Runs each time HoverHelpId changes on an element, and reads the current value back from
        /// the element instead of using the event args.
        /// </summary>
        private static void OnHoverHelpIdChanged(DependencyObject dObj, DependencyPropertyChangedEventArgs e)
        {
            var element = dObj as FrameworkElement;
            // Only FrameworkElement has a ToolTip to set, so other targets are ignored.
            if (element == null)
            {
                return;
            }

            object hoverHelpId = element.GetValue(HoverHelpIdProperty);
            // Clearing the id to null returns early, so any screen tip set earlier stays on the
            // element.
            if (hoverHelpId == null)
            {
                return;
            }

            // The text before the first underscore is the group and the whole id is the key. For
            // example, "Sales_Invoice" looks up ("Sales", "Sales_Invoice"), and an id with no
            // underscore uses itself for both.
            RibbonHoverHelp hoverHelp = HoverHelpUtil.GetRibbonHoverHelp(hoverHelpId.ToString().Split('_')[0],
                                                                         hoverHelpId.ToString());
            // When no matching help exists, the element's tooltip is left unchanged.
            if (hoverHelp == null)
            {
                return;
            }

            var sreenTip = new ScreenTip
                               {
                                   Text = hoverHelp.Tooltip,
                                   Title = hoverHelp.Title,
                                   HorizontalContentAlignment = HorizontalAlignment.Left,
                                   HorizontalAlignment = HorizontalAlignment.Left,
                                   FlowDirection = FlowDirection.LeftToRight,
                                   Width = 180
                               };

            element.ToolTip = sreenTip;
        }
        /// <summary>
        /// Registered as attached so any element can carry it; the default of null means no screen
        /// tip until a value is set.
        /// </summary>
        public static readonly DependencyProperty HoverHelpIdProperty =
DependencyProperty.RegisterAttached("HoverHelpId", typeof(string), typeof(RFSelectionWindow), new UIPropertyMetadata(null, OnHoverHelpIdChanged));

        public static string GetHoverHelpId(DependencyObject obj)
        {
            return (string)obj.GetValue(HoverHelpIdProperty);
        }

        public static void SetHoverHelpId(DependencyObject obj, string value)
        {
            obj.SetValue(HoverHelpIdProperty, value);
        }

        /// <summary>
        /// This selection window has no workspace, so callers get null.
        /// </summary>
        public IRFWorkspaceViewModel WorkspaceViewModel
        {
            get
            {
                return null;
            }
        }

        public void SetRibbonTitle(string title)
        {
            this.Title = title;
        }

        /// <summary>
        /// The flag is not used, and the window closes through Window.Close either way.
        /// </summary>
        public void CloseWindow(bool forceClose)
        {
            Close();
        }

        /// <summary>
        /// The explicit interface members forward to Window's own IsActive, IsFocused and Close.
        /// </summary>
        bool IRFApplicationWindow.IsActive
        {
            get { return IsActive; }
        }

        bool IRFApplicationWindow.IsFocused
        {
            get { return IsFocused; }
        }

        void IRFApplicationWindow.Close()
        {
            this.Close();
        }

    }
}
