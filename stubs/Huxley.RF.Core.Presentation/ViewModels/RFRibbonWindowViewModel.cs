// Stand-in for the host's ribbon window view model: what a ribbon window binds to for its
// workspace, and the page sizes it offers.
using System.Collections.Generic;
using System.ComponentModel;
using System.Printing;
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

        /// <summary>
        /// The page sizes of the default printer; null when there is no printer.
        /// </summary>
        public IEnumerable<PageMediaSize> PageSizes
        {
            get
            {
                try
                {
                    return new LocalPrintServer().DefaultPrintQueue?.GetPrintCapabilities().PageMediaSizeCapability;
                }
                catch (PrintSystemException)
                {
                    return null;
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
