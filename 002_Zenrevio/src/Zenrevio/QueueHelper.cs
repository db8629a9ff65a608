/*
 * Allocates a zero-filled Int32 array of the given length.
 */
using System;

namespace ZenreVio
{
    internal sealed class QueueHelper
    {

        internal static Int32[] DisableDisk(Int32 parentVersion)
        {
            return new Int32[parentVersion];
        }
    }
}
