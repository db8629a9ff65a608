/*
 * Combinable event options; DEFAULT is zero, and the values 4 and 8 are unassigned.
 */
using System;
namespace App.Sequences
{
    [Flags]
    internal enum EventFlag
    {
        DEFAULT = 0,
        FAST_REPEAT_TIMER = 1,
        SLOW_REPEAT_TIMER = 2,
        GROUPID_IS_PRIORITY = 16,
    }
}
