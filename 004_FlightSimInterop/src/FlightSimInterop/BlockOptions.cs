/*
 * Flags enum where DEFAULT (0) sets no bits and BLOCK sets the lowest bit.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum BlockOptions
    {
        DEFAULT = 0,
        BLOCK = 1
    }
}
