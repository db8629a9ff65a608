/*
 * Fourteen bit flags, one bit per member from 0x1 to 0x2000, grouped as CAST and RECEIVE pairs for
 * each surface, except CLOUDS and PARTICLES, which have CAST only.
 */
namespace AircraftSystems
{
    using System;

    [Flags]
    internal enum PropagationFlags
    {
        /// <summary>
        /// No member is zero, so an empty combination has no name; as an example, TERRAIN_CAST |
        /// TERRAIN_RECEIVE gives 0xC0.
        /// </summary>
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
        CLOUDS_CAST = 0x1000,
        PARTICLES_CAST = 0x2000
    }
}
