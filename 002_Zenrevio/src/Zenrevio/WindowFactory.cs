/*
 * Joins three strings in order; a null adds nothing, so "a", null, "c" gives "ac".
 */
using System.Runtime.CompilerServices;

namespace ZenreVio
{
    internal sealed class WindowFactory
    {
        internal static string DisableDisk(string parentVersion, string propStoreLength, string keywordsMap)
        {
            return parentVersion + propStoreLength + keywordsMap;
        }
    }
}
