using System;
using System.Collections.Generic;
using System.Linq;

namespace FlightSimInterop
{
    internal static class ListExtensions
    {
        public static bool ReplaceFirst<T>(this IList<T> list, Func<T, bool> predicate, T replacement)
        {
            // Matching uses the predicate on each item in order; a matching item that is null counts as
            // no match.
            for (var i = 0; i < list.Count; i++)
            {
                if (!predicate(list[i]))
                    continue;
                if (list[i] == null)
                    return false;
                // The item the predicate chose is replaced at its own position.
                list[i] = replacement;
                return true;
            }
            return false;
        }
    }
}
