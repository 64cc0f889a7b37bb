/*
 * Shows a ProgressWindow on a dedicated STA thread that runs its own dispatcher loop, so the
 * window stays live while the creating thread is busy. The constructor returns only after that
 * thread has hooked the close handler. Close raises CloseRequested once, which posts CloseWindow
 * to the window's dispatcher; when that completes the dispatcher is shut down, and its
 * ShutdownFinished handler calls Close(true) to abort and release the thread. Dispose calls
 * Close(false).
 */
using System;
using System.Threading;
using System.Windows.Threading;

using VALNEVIK.Huxley.RF.Core.Presentation.Utils;
using VALNEVIK.Huxley.RF.Framework.Forms;

namespace VALNEVIK.Huxley.RF.Framework.UI
{
    internal sealed class ProgressWindowHelper : IDisposable
    {
        Thread _progressWindowThread;

        event EventHandler CloseRequested;

        public ProgressWindowHelper()
        {
            var closeHandlerAttached = new ManualResetEventSlim();
            _progressWindowThread = new Thread(new ThreadStart(() =>
            {
                var progressWin = new ProgressWindow();

                CloseRequested += (sender, e) =>
                    progressWin.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                    {    progressWin.CloseWindow();    })).Completed += OnDispatcherOperationCompleted;

                // ShowDialog is queued and not called directly because it blocks until the window
                // closes; called here, the Set below would not run and the constructor would wait
                // forever.
                progressWin.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                { progressWin.ShowDialog(); }));
                closeHandlerAttached.Set();

                // Pumps the queued ShowDialog and later close requests until InvokeShutdown ends
                // the loop.
                Dispatcher.Run();
            }));

            // WPF windows require a single-threaded apartment.
            _progressWindowThread.SetApartmentState(ApartmentState.STA);
            _progressWindowThread.Start();
            // A close asked for as soon as this returns must find the handler in place.
            closeHandlerAttached.Wait();
        }

        void OnDispatcherOperationCompleted(object sender, EventArgs e)
        {
            var dispatcherOperation = sender as DispatcherOperation;
            if (dispatcherOperation != null && dispatcherOperation.Dispatcher != null)
            {
                dispatcherOperation.Completed -= OnDispatcherOperationCompleted;
                dispatcherOperation.Dispatcher.ShutdownFinished += Dispatcher_ShutdownFinished;
                dispatcherOperation.Dispatcher.InvokeShutdown();
            }
        }

        void Dispatcher_ShutdownFinished(object sender, EventArgs e)
        {
            var dispatcher = sender as Dispatcher;
            if (dispatcher != null)
                dispatcher.ShutdownFinished -= Dispatcher_ShutdownFinished;
            Close(true);
        }

        public void Close(bool final)
        {
            // The event is cleared after raising, so the window is asked to close only once
            // however often Close is called.
            if (CloseRequested != null)
            {
                CloseRequested.Invoke(this, EventArgs.Empty);
                CloseRequested = null;
            }

            if (final)
            {
                // The field is cleared in the finally below, so a second final close returns here.
                if (_progressWindowThread == null)
                    return;

                try
                {
                    _progressWindowThread.Abort();
                }
                catch (ThreadAbortException ex)
                {
                    RFLogger.LogError(ex);
                }
                finally
                {
                    _progressWindowThread = null;
                    GC.Collect();
                }
            }
        }

        public void Dispose()
        {
            this.Close(false);
        }
    }
}
