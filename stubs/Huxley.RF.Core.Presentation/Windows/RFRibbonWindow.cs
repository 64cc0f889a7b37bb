// Stand-in for the host's ribbon window base: a window that shows one workspace, with the view
// model it creates for it as its data context, and that is listed among the application's
// windows while it is open.
using System;
using System.Windows;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.ViewModels;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Windows
{
    public class RFRibbonWindow : Window, IRFApplicationWindow
    {
        public RFRibbonWindow()
        {
            Loaded += (s, e) =>
            {
                RFApplicationService.RegisterWindow(this);
                OnRibbonWindowLoded();
            };
            Closed += (s, e) => RFApplicationService.UnRegisterWindow(this);
        }

        public IRFWorkspaceViewModel WorkspaceViewModel { get; private set; }

        /// <summary>
        /// Loads the workspace into the window, then shows it, modally when asked.
        /// </summary>
        public void Show(IRFWorkspaceViewModel workspace, bool showAsDialog)
        {
            WorkspaceViewModel = workspace;
            DataContext = CreateViewModel(workspace);
            LoadWorkspace(workspace);
            if (showAsDialog)
            {
                ShowDialog();
            }
            else
            {
                Show();
            }
        }

        protected virtual RFRibbonWindowViewModel CreateViewModel(IRFWorkspaceViewModel workspace)
        {
            return new RFRibbonWindowViewModel(workspace);
        }

        protected virtual void LoadWorkspace(IRFWorkspaceViewModel workspace)
        {
            WorkspaceViewModel = workspace;
        }

        /// <summary>
        /// Called once the window has loaded and is registered.
        /// </summary>
        protected virtual void OnRibbonWindowLoded()
        {
        }

        public virtual void SetRibbonTitle(string title)
        {
            Title = title;
        }

        /// <summary>
        /// Closes the window; when forced, a window that asks before closing is closed without
        /// asking.
        /// </summary>
        public virtual void CloseWindow(bool forceClose)
        {
            CloseWithoutPrompt = forceClose;
            Close();
        }

        /// <summary>
        /// The window closes without asking to save its work.
        /// </summary>
        protected bool CloseWithoutPrompt { get; private set; }
    }
}
