/*
 * Flags enum with one bit, MASTER; zero means no flag is set.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    internal enum MasterFlags
    {
        MASTER = 0x1
    }
}
