/*
 * Bit flags in which TAGGED and UNBLOCK can combine, with DEFAULT as zero.
 */
namespace AircraftSystems
{
    using System;

    [Flags]
    enum TagFlags
    {
        DEFAULT = 0x0,
        TAGGED = 0x1,
        UNBLOCK = 0x2
    }
}
