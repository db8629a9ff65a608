/*
 * Combinable waypoint options. The low bits set speed, throttle, vertical speed and altitude
 * handling, while the bits from 0x00100000 up mark ground, reverse and wrap.
 */
using System;
namespace App.Sequences
{
    [Flags]
    internal enum WaypointFlags
    {
        NONE = 0x00,
        SPEED_REQUESTED = 0x00000004,
        THROTTLE_REQUESTED = 0x00000008,
        COMPUTE_VERTICAL_SPEED = 0x00000010,
        ALTITUDE_IS_AGL = 0x00000020,
        ON_GROUND = 0x00100000,
        REVERSE = 0x00200000,
        WRAP_TO_FIRST = 0x00400000,
    }
}
