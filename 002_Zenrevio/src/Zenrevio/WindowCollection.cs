/*
 * Returns true when the first DateTime is at or after the second; equal values count.
 */
using System;

namespace ZenreVio
{
    internal sealed class WindowCollection
    {
        internal static bool DisableDisk(DateTime parentVersion, DateTime propStoreLength)
        {
            return parentVersion >= propStoreLength;
        }
    }
}
