/*
 * Allocates a zero-filled Int16 array of the given length.
 */
using System;

namespace ZenreVio
{
    internal sealed class StreamType
    {
        
        internal static Int16[] DisableDisk(Int32 parentVersion)
        {
            return new Int16[parentVersion];
        }
    }
}
