using System;
using System.Collections.Generic;

internal static class ListExtensions2
{
    /// <summary>
    /// Only the first entry that matches is replaced. With no match, the value is added at the end.
    /// </summary>
    public static void AddOrReplace<T>(this IList<T> source, T value, Func<T,T,bool> comparer)
    {
        for (int i = 0; i < source.Count; i++)
        {
            if (comparer(source[i], value))
            {
                source[i] = value;
                return;
            }
        }

        source.Add(value);
        return;
    }
}
