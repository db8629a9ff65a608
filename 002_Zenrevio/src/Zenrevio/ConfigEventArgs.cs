using System;
using System.Collections.Generic;

namespace ZenreVio
{
    internal static class ConfigEventArgs
    {
        /// <summary>
        /// Replaces the first element that matches item. If none matches, item is appended. Only
        /// the first match is replaced.
        /// </summary>
        public static void DisableDisk<T>(this IList<T> list, T item, Func<T, T, bool> matches)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (matches(list[i], item))
                {
                    list[i] = item;
                    return;
                }
            }
            list.Add(item);
        }
    }
}
