/*
 * Flags enum where DEFAULT (0) sets no bits and TAGGED sets the lowest bit.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum TagOptions
    {
        DEFAULT = 0,
        TAGGED = 1
    }
}
