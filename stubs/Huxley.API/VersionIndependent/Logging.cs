// Stand-in for the host's logging library: messages go to the trace listeners.
using System.Diagnostics;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    public interface ILogger
    {
        void Information(string message);

        void ErrorException(string message, System.Exception exception);
    }

    public static class LogManager
    {
        /// <summary>
        /// A logger named after the class that asks for it.
        /// </summary>
        public static ILogger GetCurrentClassLogger()
        {
            return new TraceLogger(new StackFrame(1).GetMethod()?.DeclaringType?.FullName);
        }

        private class TraceLogger : ILogger
        {
            private readonly string _name;

            public TraceLogger(string name)
            {
                _name = name;
            }

            public void Information(string message)
            {
                Trace.TraceInformation("{0}: {1}", _name, message);
            }

            public void ErrorException(string message, System.Exception exception)
            {
                Trace.TraceError("{0}: {1} {2}", _name, message, exception);
            }
        }
    }
}
