// Stand-in for the host's general utilities that the framework calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.Huxley.Utilities
{
    public interface IBrowserUtility
    {
        void LaunchWebBrowser(string url);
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
