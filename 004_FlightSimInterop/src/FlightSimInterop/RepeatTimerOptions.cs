/*
 * Combinable timer flags; GROUPID_IS_PRIORITY (0x10) is a separate bit from the fast and slow
 * bits.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum RepeatTimerOptions
    {
        DEFAULT = 0,
        FAST_REPEAT_TIMER = 1,
        GROUPID_IS_PRIORITY = 0x10,
        SLOW_REPEAT_TIMER = 2
    }
}
