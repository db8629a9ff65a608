using System;
using System.Collections.Generic;
using System.Linq;

namespace FlightSimInterop
{
    internal static class ListExtensions
    {
        public static bool ReplaceFirst<T>(this IList<T> list, Func<T, bool> predicate, T replacement)
        {
            // Matching uses reference or default equality; a matching item that is null counts as
            // no match.
            var match = list.FirstOrDefault(predicate);
            if (match != null)
            {
                // IndexOf finds the first equal item, which may sit before the one the predicate
                // chose if duplicates exist.
                list[list.IndexOf(match)] = replacement;
            }
            return match != null;
        }
    }
}
