/*
 * Marked [Flags], so values combine with bitwise OR and print as comma-separated names; most
 * categories have a cast bit and a receive bit, while clouds and particles have only a cast bit.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    internal enum CastReceiveFlags : int
    {
        INTERIOR_CAST = 1,
        INTERIOR_RECEIVE = 2,
        EXTERIOR_CAST = 4,
        EXTERIOR_RECEIVE = 8,
        SIMOBJECTS_CAST = 16,
        SIMOBJECTS_RECEIVE = 32,
        TERRAIN_CAST = 64,
        TERRAIN_RECEIVE = 128,
        VEGETATION_CAST = 256,
        VEGETATION_RECEIVE = 512,
        BUILDINGS_CAST = 1024,
        BUILDINGS_RECEIVE = 2048,
        CLOUDS_CAST = 4096,
        PARTICLES_CAST = 8192,
    }
}
