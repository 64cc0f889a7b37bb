// Stand-in for the host's API exceptions.
using System;

namespace VALNEVIK.Huxley.API
{
    /// <summary>
    /// A report or export found no data.
    /// </summary>
    public class HuxleyDataNotFoundException : Exception
    {
        public HuxleyDataNotFoundException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// A check before printing or saving failed; the user has been told why.
    /// </summary>
    public class HuxleyValidationException : Exception
    {
    }

    /// <summary>
    /// The company file is held by another application.
    /// </summary>
    public class FileLockedException : Exception
    {
        public FileLockedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
