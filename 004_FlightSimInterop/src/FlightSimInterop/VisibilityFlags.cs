/*
 * Thirteen bits from 1 to 0x1000, paired per surface kind as cast then receive. Clouds have only a
 * cast bit, and all the bits together give 0x1FFF.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum VisibilityFlags
    {
        INTERIOR_CAST = 1,
        INTERIOR_RECEIVE = 2,
        EXTERIOR_CAST = 4,
        EXTERIOR_RECEIVE = 8,
        SIMOBJECTS_CAST = 0x10,
        SIMOBJECTS_RECEIVE = 0x20,
        TERRAIN_CAST = 0x40,
        TERRAIN_RECEIVE = 0x80,
        VEGETATION_CAST = 0x100,
        VEGETATION_RECEIVE = 0x200,
        BUILDINGS_CAST = 0x400,
        BUILDINGS_RECEIVE = 0x800,
        CLOUDS_CAST = 0x1000
    }
}
