// Stand-in for the host's RF application service: the presenter the framework was initialised
// with, the windows it has open and the folders it works in.
using System.Collections.Generic;
using VALNEVIK.Huxley.RF.API.Core.Presentation.Windows;
using VALNEVIK.Huxley.UI.API.Base;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Services
{
    public static class RFApplicationService
    {
        private static readonly List<IRFApplicationWindow> Windows = new List<IRFApplicationWindow>();

        public static IUIViewPresenter UIViewPresenter { get; set; }

        public static IEnumerable<IRFApplicationWindow> ApplicationWindows
        {
            get
            {
                lock (Windows)
                {
                    return Windows.ToArray();
                }
            }
        }

        public static string LocalMachineAllUsersApplicationDataPath { get; set; }

        public static string LocalMachineReportsDataPath { get; set; }

        public static string LocalMachineCustomReportsPath { get; set; }

        public static string LocalMachineSpreadsheetsPath { get; set; }

        public static string LocalMachineFormsPath { get; set; }

        public static string LocalMachineCustomFormsPath { get; set; }

        /// <summary>
        /// A window is registered once, however often it is shown.
        /// </summary>
        public static void RegisterWindow(IRFApplicationWindow window)
        {
            lock (Windows)
            {
                if (!Windows.Contains(window))
                {
                    Windows.Add(window);
                }
            }
        }

        public static void UnRegisterWindow(IRFApplicationWindow window)
        {
            lock (Windows)
            {
                Windows.Remove(window);
            }
        }
    }
}
