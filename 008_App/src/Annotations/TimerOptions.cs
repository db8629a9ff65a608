/*
 * Flags enum: values 1, 2 and 16 combine by OR over DEFAULT (0).
 */
using System;

namespace Annotations
{
    [Flags]
    internal enum TimerOptions
    {
        DEFAULT = 0,
        FAST_REPEAT_TIMER = 1,
        SLOW_REPEAT_TIMER = 2,
        GROUPID_IS_PRIORITY = 16,
    }
}
