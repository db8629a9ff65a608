/*
 * Merge choice flags; Ignore is 0, so only Merge sets a bit.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    public enum MergeBehavior
    {
        Ignore = 0x0,
        Merge = 0x1
    }
}
