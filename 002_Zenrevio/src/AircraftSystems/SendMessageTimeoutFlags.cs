/*
 * Win32 SendMessageTimeout flag bits; SMTO_NORMAL is 0, so it adds nothing when combined.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    internal enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0u,
        SMTO_BLOCK = 1u,
        SMTO_ABORTIFHUNG = 2u,
        SMTO_NOTIMEOUTIFNOTHUNG = 8u
    }
}
