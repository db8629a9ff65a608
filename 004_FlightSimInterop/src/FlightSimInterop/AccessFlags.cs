/*
 * Bit-flag access options where DEFAULT (0) sets no bit and READ_ONLY is bit 1.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum AccessFlags
    {
        DEFAULT = 0,
        READ_ONLY = 1
    }
}
