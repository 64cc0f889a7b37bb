// Stand-in for the host's general utilities that the framework calls: the browser contract, the
// client clock and collection and exception helpers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Huxley.Utilities
{
    public interface IBrowserUtility
    {
        void LaunchWebBrowser(string url);
    }

    public static class DateUtility
    {
        /// <summary>
        /// The time on the client machine.
        /// </summary>
        public static DateTime NowForClient()
        {
            return DateTime.Now;
        }
    }

    public static class ExceptionExtensions
    {
        public static Exception GetInnermostException(this Exception exception)
        {
            while (exception.InnerException != null)
            {
                exception = exception.InnerException;
            }

            return exception;
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// Null, empty or only white space.
        /// </summary>
        public static bool IsBlank(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>
        /// A null sequence gives an empty list.
        /// </summary>
        public static List<T> ToListWithCheck<T>(this IEnumerable<T> source)
        {
            return source == null ? new List<T>() : source.ToList();
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }
    }
}
