/*
 * Combinable timer flags occupying bits 0, 1 and 4, so GROUPID_IS_PRIORITY equals 16.
 */
namespace FlightSimBridge
{
    using System;

    [Flags]
    public enum TimerOptions
    {
        DEFAULT           = 0,
        FAST_REPEAT_TIMER = 1 << 0,
        SLOW_REPEAT_TIMER = 1 << 1,
        GROUPID_IS_PRIORITY = 1 << 4,
    }
}
