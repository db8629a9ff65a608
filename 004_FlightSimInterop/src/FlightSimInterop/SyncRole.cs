/*
 * Flags enum whose only member is MASTER (1); zero means no role bit is set.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum SyncRole
    {
        MASTER = 1
    }
}
