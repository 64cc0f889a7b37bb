// Stand-in for the host's ribbon window view model: what a ribbon window binds to for its
// workspace.
using System.ComponentModel;
using System.Windows;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;

namespace VALNEVIK.Huxley.RF.Core.Presentation.ViewModels
{
    public class RFRibbonWindowViewModel : INotifyPropertyChanged
    {
        public RFRibbonWindowViewModel(Window window, IRFWorkspaceViewModel workspace)
        {
            Window = window;
            Workspace = workspace;
        }

        public Window Window { get; }

        public IRFWorkspaceViewModel Workspace { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
