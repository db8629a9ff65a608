/*
 * Combinable flags; DEFAULT is zero, so it stands for no bits set.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    internal enum ItemStateFlags : int
    {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4
    }
}
