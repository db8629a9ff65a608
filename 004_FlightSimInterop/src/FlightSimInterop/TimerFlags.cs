/*
 * Combinable timer flags; DEFAULT is zero, and the values jump from 2 to 16.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum TimerFlags
    {
        DEFAULT = 0,
        FAST_REPEAT_TIMER = 1,
        SLOW_REPEAT_TIMER = 2,
        GROUPID_IS_PRIORITY = 16,
    }
}
