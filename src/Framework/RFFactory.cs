using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Threading;
using VALNEVIK.Huxley.API;
using VALNEVIK.Huxley.RF.API.Core.Exceptions;
using VALNEVIK.Huxley.RF.Core.Presentation.Services;
using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Data.Models.DataModelsService;
using VALNEVIK.Huxley.UI.API.Base;
using VALNEVIK.Huxley.UI.Decorators.Exceptions;
using VALNEVIK.Huxley.UI.Utilities;
using Application = System.Windows.Application;
using ReportsFactory = VALNEVIK.Huxley.RF.Framework.Reports.ReportsFactory;
using FormsFactory = VALNEVIK.Huxley.RF.Framework.Forms.FormsFactory;
using System.Windows.Forms;

namespace VALNEVIK.Huxley.RF.Framework
{
	/// <summary>
	/// RFFactory class to control lifetime, access and return common objects between plugins.
	/// RF plugins will interact with this object to open all RF windows and Views
	/// </summary>
	public static class RFFactory
	{
		private const int MaxDecoratorFaultRetryLimit = 3;

		/// <summary>
		/// The static constructor makes sure a WPF Application exists before any factory is used,
		/// because a host without WPF has no Application.Current.
		/// </summary>
		static RFFactory()
		{
			ShouldRunCheckForWpfPrinting = true;
			CheckForApplication();
		}

		private static readonly object InstanceLock = new object();

		private static void CheckForApplication()
		{
			lock (InstanceLock)
			{
				if (Application.Current == null)
				{
					// OnExplicitShutdown keeps the created Application alive when its last window
					// closes, so report windows can be opened again later.
					var app = new Application { ShutdownMode = ShutdownMode.OnExplicitShutdown };

					// Constructing an Application sets Application.Current. Theme and handler are
					// attached only when this code created it.
					if (Application.Current != null)
					{
						Application.Current.Resources.MergedDictionaries.Add(Application.LoadComponent(new Uri("/Fluent;Component/Themes/Office2010/Silver.xaml", UriKind.RelativeOrAbsolute)) as ResourceDictionary);
						Application.Current.DispatcherUnhandledException += OnRFFrameworkUnhandledException;
					}
				}
			}
		}

		/// <summary>
		/// Swallows only framework, abort, timeout, socket and WCF errors after logging them. Any
		/// other exception still reaches the default handling.
		/// </summary>
		private static void OnRFFrameworkUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
		{
			//Intercept exceptions to display user-friendly info and log detail
			if ((e.Exception is RFException) || (e.Exception is DecoratorAbortException) ||
				(e.Exception is TimeoutException) || (e.Exception is SocketException) ||
				(e.Exception is CommunicationException))
			{
				RFLogger.LogError(e.Exception);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Returns the reports factory that can be used by any plugin to interact with RF framework
		/// </summary>
		/// <returns>IReportsFactory</returns>
		public static VALNEVIK.Huxley.RF.API.Reports.IReportsFactory GetReportsFactory()
		{
			ThrowIfNotInit();
			CheckForApplication();
			RunWpfPrintingCheck();
			// Each factory gets its own data context with the fault handler attached, and the
			// handler may dispose that context after an abort.
			var dataContext = new RFCompanyDataContext(RFApplicationService.UIViewPresenter);
			dataContext.DecoratorFault += OnCompanyDataContextDecoratorFault;
			return new ReportsFactory(dataContext);
		}

		/// <summary>
		/// Returns the form factory that can be used by any plugin to interact with RF framework
		/// </summary>
		/// <returns>IFormsFactory</returns>
		public static VALNEVIK.Huxley.RF.API.FormTemplates.IFormsFactory GetFormsFactory()
		{
			ThrowIfNotInit();
			CheckForApplication();
			RunWpfPrintingCheck();
			var dataContext = new RFCompanyDataContext(RFApplicationService.UIViewPresenter);
			dataContext.DecoratorFault += OnCompanyDataContextDecoratorFault;
			return new FormsFactory(dataContext);
		}

		/// <summary>
		/// This call closes all RF windows currently created/played by RF. 
		/// </summary>
		public static void CloseAllRFWindows(bool closeWithoutPrompt = true)
		{
		    try
		    {
				lock (InstanceLock)
				{
					// Windows owned by the WPF Application are closed first, under the lock, then
					// the registered application windows.
					CloseAllCurrentWindows(Application.Current.Dispatcher.CheckAccess());
				}

                CloseAllApplicationWindows(closeWithoutPrompt);
            }
            catch (Exception ex)
            {
                RFLogger.LogError(ex);
            }
		}

        private static void CloseAllApplicationWindows(bool closeWithoutPrompt)
        {
            // The list is copied because CloseWindow unregisters windows while the loop runs.
            var windowsToClose = RFApplicationService.ApplicationWindows.ToArray(); // copy
            foreach (var win in windowsToClose)
            {
                var window = win as Window;
                if (window != null)
                {
                    if (window.CheckAccess())
                    {
                        CloseWindow(closeWithoutPrompt, win);
                    }
	                else
	                {
						window.Dispatcher.Invoke(() => CloseWindow(closeWithoutPrompt, win));
                    }
                }
            }
        }

        private static void CloseWindow(bool closeWithoutPrompt, VALNEVIK.Huxley.RF.API.Core.Presentation.Windows.IRFApplicationWindow win)
        {
            try
            {
                win.CloseWindow(closeWithoutPrompt);

                // get rid of the light references
                RFApplicationService.UnRegisterWindow(win);
            }
            catch (System.InvalidOperationException ex)
            {
                RFLogger.LogError(ex);
            }
        }

        private static void CloseAllCurrentWindows(bool hasAccess)
        {
            var rfApp = Application.Current;

            if (rfApp == null)
	        {
	            return;
	        }
			if (hasAccess)
			{
				Close(rfApp);
			}
			else
			{
				Application.Current.Dispatcher.Invoke(() => Close(rfApp));
			}
        }

	    private static void Close(Application rfApp)
	    {
		    // The windows are copied to a list because closing a window changes
		    // Application.Windows.
		    var windows = rfApp.Windows.Cast<Window>().ToList();

			for (var i = windows.Count - 1; i >= 0; i--)
			{
				var window = windows[i];
				windows.Remove(window);

				// call close directly since a shutdown
				// kills the process.
				window?.Close();
			}
	    }

	    public static void HideWindows()
	    {
		    try
		    {
				// AllWindows is evaluated on the UI dispatcher; each IsVisible read, Hide or Show is
				// then marshalled to the window's own dispatcher if needed.
				foreach (var window in VisibleWindows)
                {
                    if (window.CheckAccess())
                    {
                        window.Hide();
                    }
                    else
                    {
                        window.Dispatcher.Invoke(() => window.Hide());
                    }
                }
            }
		    catch (Exception ex)
		    {
				RFLogger.LogError(ex);
			}
	    }

	    public static void ShowWindows()
	    {
		    try
		    {
				foreach (var window in HiddenWindows)
                {
                    if (window.CheckAccess())
                    {
                        window.Show();
                    }
                    else
                    {
                        window.Dispatcher.Invoke(() => window.Show());
                    }
                }
            }
		    catch (Exception ex)
		    {
				RFLogger.LogError(ex);
			}
	    }

		/// <summary>
		/// Get all currently open current windows
		/// </summary>
		private static IEnumerable<Window> CurrentWindows => Application.Current?.Windows?.Cast<Window>() ?? Enumerable.Empty<Window>();

		/// <summary>
		/// Get all currently open application windows
		/// </summary>
		private static IEnumerable<Window> ApplicationWindows => RFApplicationService.ApplicationWindows
			?.Where(w => w is Window)
			?.Cast<Window>() ?? Enumerable.Empty<Window>();

		/// <summary>
		/// Get all currently open windows (current and application)
		/// </summary>
		private static IEnumerable<Window> AllWindows => Application.Current.Dispatcher.Invoke(() => 
			CurrentWindows.Concat(ApplicationWindows));

		/// <summary>
		/// Get all currently shown windows; IsVisible is read on each window's own dispatcher
		/// </summary>
		private static IEnumerable<Window> VisibleWindows => AllWindows.Where(w => w.Dispatcher.Invoke(() => w.IsVisible));

		/// <summary>
		/// Get all Hidden windows
		/// </summary>
		private static IEnumerable<Window> HiddenWindows => AllWindows.Where(w => !w.Dispatcher.Invoke(() => w.IsVisible));

		/// <summary>
		///  Returns the number of open windows without including terminal's mainwindow
		/// </summary>
		public static int CurrentlyOpenedWindowsCount
        {
            get
            {
                // Counts registered application windows only, not Application.Windows.
                if (RFApplicationService.ApplicationWindows != null)
                {
                    return RFApplicationService.ApplicationWindows.Count();
                }

                return 0;
            }
        }

        /// <summary>
        /// Initialise RF UIServicesModule and the RF Framework's instance
        /// </summary>
        /// <param name="uiViewPresenter"></param>
        public static void Initialise(IUIViewPresenter uiViewPresenter)
        {
            RFApplicationService.UIViewPresenter = uiViewPresenter;
        }

        private static void ThrowIfNotInit()
        {
            if (RFApplicationService.UIViewPresenter == null)
            {
                throw new InvalidOperationException("RF Framework in not initialised!");
            }
        }

        /// <summary>
        /// Should RF check if the Wpf Printer fix is required ?
        /// </summary>
        public static bool ShouldRunCheckForWpfPrinting { get; set; }

        /// <summary>
        /// Shows the printing message only when the check reports an issue; hosts can turn the
        /// check off through ShouldRunCheckForWpfPrinting.
        /// </summary>
        private static void RunWpfPrintingCheck()
        {
            if (!ShouldRunCheckForWpfPrinting)
            {
                return;
            }

            if (PrintingFixes.WpfPrintingIssueResolver.CheckForIssue())
            {
                PrintingFixes.UserMessageWindow.ShowWindow(RFApplicationService.UIViewPresenter.ProductProfile);
            }
        }

        /// <summary>
        /// A locked company file is retried silently, one second apart, for up to 3 attempts before
        /// the user is asked. Other faults prompt while RetryAttempts is 3 or less, then abort.
        /// </summary>
        private static void OnCompanyDataContextDecoratorFault(object sender, DecoratorFaultArgs e)
        {
            string messageTitle = null;
            string messageText = null;

            if (e.ContinuationAction == DecoratorFaultContinuationAction.None && e.Exception is FileLockedException)
            {
                if (e.RetryAttempts < MaxDecoratorFaultRetryLimit)
                {
                    Thread.Sleep(1000);
                    e.ContinuationAction = DecoratorFaultContinuationAction.Retry;
                    return;
                }

                messageTitle = "Unable to perform this action";
                messageText =
                    "AccountRight can't perform this action because the company file is in use by another application.\n\nClose the other application and click Retry, or click Cancel and try again later.";
            }

            else if (e.RetryAttempts <= MaxDecoratorFaultRetryLimit)
            {
                messageTitle = "Operation Timeout";
                messageText = "An application operation has timed out. \n\nWould you like to retry the operation?";
            }

            // Only a Retry answer continues; Cancel aborts.
            if (messageText != null && MessageBoxAlert.Show(MessageBoxAlertType.Warning, messageText, messageTitle,
                MessageBoxAlertButtons.RetryCancel, null) == DialogResult.Retry)
            {
                e.ContinuationAction = DecoratorFaultContinuationAction.Retry;
                return;
            }

            // On abort all RF windows are closed, and the faulting context is detached and
            // disposed so it cannot raise faults again.
            e.ContinuationAction = DecoratorFaultContinuationAction.Abort;

            CloseAllRFWindows(true);

            var dataContext = sender as RFCompanyDataContext;
            if (dataContext == null)
                return;

            dataContext.DecoratorFault -= OnCompanyDataContextDecoratorFault;
            dataContext.Dispose();
        }
    }
}
