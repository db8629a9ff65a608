/*
 * Flags enum where DEFAULT (0) sets no bits and READ_ONLY sets the lowest bit.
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
