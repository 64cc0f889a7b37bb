// Stand-ins for the host's presentation utilities: the error log, the print layout scope, the
// wait cursor and usage tracking.
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;

namespace VALNEVIK.Huxley.RF.Core.Presentation.Utils
{
    public static class RFLogger
    {
        public static void LogError(Exception exception)
        {
            Trace.TraceError("{0}", exception);
        }

        public static void LogError(string message, Exception exception)
        {
            Trace.TraceError("{0}: {1}", message, exception);
        }
    }

    /// <summary>
    /// Lays out every page of a document before it is printed or converted, and lets the pages'
    /// visuals go afterwards.
    /// </summary>
    public sealed class PrintPreviewHelper : IDisposable
    {
        private readonly FixedDocument _document;

        public PrintPreviewHelper(FixedDocument document)
        {
            _document = document;
            foreach (var page in document.Pages.Select(p => p.GetPageRoot(false)).Where(p => p != null))
            {
                // A page given no size of its own takes the document's.
                var pageSize = document.DocumentPaginator.PageSize;
                var size = new Size(double.IsNaN(page.Width) ? pageSize.Width : page.Width, double.IsNaN(page.Height) ? pageSize.Height : page.Height);
                page.Measure(size);
                page.Arrange(new Rect(size));
                page.UpdateLayout();
            }
        }

        public void Dispose()
        {
            foreach (var page in _document.Pages.Select(p => p.Child).Where(p => p != null))
            {
                page.Children.Clear();
            }
        }
    }
}

namespace VALNEVIK.Huxley.RF.Core.Services.AppService
{
    /// <summary>
    /// Shows the wait cursor while it is in scope, when asked to.
    /// </summary>
    public sealed class AutoCursorManager : IDisposable
    {
        private readonly Cursor _previous;
        private readonly bool _enabled;

        public AutoCursorManager(bool enabled)
        {
            _enabled = enabled;
            if (enabled)
            {
                _previous = Mouse.OverrideCursor;
                Mouse.OverrideCursor = Cursors.Wait;
            }
        }

        public void Dispose()
        {
            if (_enabled)
            {
                Mouse.OverrideCursor = _previous;
            }
        }
    }
}

namespace VALNEVIK.Huxley.UI.Framework.Utilities.Telemetry
{
    public enum ReportInvokeAction
    {
        Display
    }

    /// <summary>
    /// Usage tracking; the events go to the trace listeners.
    /// </summary>
    public static class ReportTracker
    {
        public static void Track(string reportName, string action, bool isCustomReport, int durationMilliseconds)
        {
            Trace.TraceInformation("Report {0} {1}{2} ({3} ms)", reportName, action, isCustomReport ? " (custom)" : string.Empty, durationMilliseconds);
        }
    }
}
