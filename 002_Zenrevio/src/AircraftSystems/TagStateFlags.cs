/*
 * Flags where DEFAULT is zero; TAGGED and UNBLOCK are separate bits that can be combined.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    internal enum TagStateFlags : int
    {
        DEFAULT = 0,
        TAGGED = 1,
        UNBLOCK = 2
    }
}
