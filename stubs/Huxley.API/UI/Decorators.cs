// Stand-in for the host's data-access decorators: the fault a company file call raises, what the
// handler decides, and the abort that follows.
using System;

namespace VALNEVIK.Huxley.UI.Decorators.Exceptions
{
    public enum DecoratorFaultContinuationAction
    {
        None,
        Retry,
        Abort
    }

    public class DecoratorFaultArgs : EventArgs
    {
        public DecoratorFaultArgs(Exception exception, int retryAttempts)
        {
            Exception = exception;
            RetryAttempts = retryAttempts;
        }

        public Exception Exception { get; }

        /// <summary>
        /// How often the call has been retried already.
        /// </summary>
        public int RetryAttempts { get; }

        public DecoratorFaultContinuationAction ContinuationAction { get; set; }
    }

    /// <summary>
    /// A company file call given up after a fault.
    /// </summary>
    public class DecoratorAbortException : Exception
    {
        public DecoratorAbortException(Exception innerException)
            : base("The operation was cancelled.", innerException)
        {
        }
    }
}
