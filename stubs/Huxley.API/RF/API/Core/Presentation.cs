// Stand-in for the host's RF presentation contracts: workspaces, views, application windows.
using System;
using VALNEVIK.Huxley.RF.API.Core.Views;

namespace VALNEVIK.Huxley.RF.API.Core.ViewModels
{
    public interface IRFWorkspaceViewModel
    {
        /// <summary>
        /// The name a workspace was saved under as a custom report or form; its own name otherwise.
        /// </summary>
        string CustomName { get; set; }

        string CompanyFileDisplayName { get; set; }

        IRFView View { get; }

        IRFView PrintView { get; }

        void SetViewMode(ViewMode viewMode);

        void ShowPreview();

        void ShowPreview(ViewMode viewMode);
    }
}

namespace VALNEVIK.Huxley.RF.API.Core.Views
{
    public interface IRFView
    {
    }

    public enum ViewMode
    {
        Standard,
        PrintView,
        PreviewShaded,
        Print,
        Alignment,
        Design
    }
}

namespace VALNEVIK.Huxley.RF.API.Core.Presentation.Windows
{
    public interface IRFApplicationWindow
    {
        VALNEVIK.Huxley.RF.API.Core.ViewModels.IRFWorkspaceViewModel WorkspaceViewModel { get; }

        bool IsActive { get; }

        bool IsFocused { get; }

        void SetRibbonTitle(string title);

        void CloseWindow(bool forceClose);

        void Close();
    }
}

namespace VALNEVIK.Huxley.RF.API.Core.Dispose
{
    public interface IRFDisposable
    {
        void CleanObjects();
    }
}

namespace VALNEVIK.Huxley.RF.API.Core.Exceptions
{
    public class RFException : Exception
    {
        public RFException(string message)
            : base(message)
        {
        }
    }
}
