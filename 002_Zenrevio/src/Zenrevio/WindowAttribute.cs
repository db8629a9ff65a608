/*
 * Returns true when the two Types differ, e.g. typeof(int) against typeof(long).
 */
using System;

namespace ZenreVio
{
    internal sealed class WindowAttribute
    {
        internal static bool DisableDisk(Type parentVersion, Type propStoreLength)
        {
            return parentVersion != propStoreLength;
        }
    }
}
