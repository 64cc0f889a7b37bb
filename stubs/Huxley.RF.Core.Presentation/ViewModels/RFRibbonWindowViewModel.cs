// Stand-in for the host's ribbon window view model: what a ribbon window binds to for its
// workspace, the page sizes it offers and the command that chooses one.
using System.Collections.Generic;
using System.Printing;
using System.Windows.Input;
using VALNEVIK.Huxley.RF.API.Core.ViewModels;
using VALNEVIK.Huxley.RF.Core.Presentation.Design.Commands;
using VALNEVIK.Huxley.RF.Core.Presentation.Documents;

namespace VALNEVIK.Huxley.RF.Core.Presentation.ViewModels
{
    public class RFRibbonWindowViewModel
    {
        public RFRibbonWindowViewModel(IRFWorkspaceViewModel workspace)
        {
            SetPageSizeCommand = new RFCommand("SetPageSize",
                p =>
                {
                    ((IPrintPageSize)workspace).PageSize = (PageMediaSize)p.Parameter;
                    workspace.ShowPreview();
                },
                p => p.Parameter is PageMediaSize && workspace is IPrintPageSize);
        }

        /// <summary>
        /// Prints the workspace on the page size given as its parameter, and shows its preview again.
        /// </summary>
        public ICommand SetPageSizeCommand { get; }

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
    }
}
