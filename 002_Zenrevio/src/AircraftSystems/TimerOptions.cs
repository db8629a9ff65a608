/*
 * Flags that choose fast or slow repeat, plus GROUPID_IS_PRIORITY on bit 0x10.
 */
namespace AircraftSystems
{
    using System;

    [Flags]
    enum TimerOptions
    {
        DEFAULT = 0x0,
        FAST_REPEAT_TIMER = 0x1,
        SLOW_REPEAT_TIMER = 0x2,
        GROUPID_IS_PRIORITY = 0x10
    }
}
