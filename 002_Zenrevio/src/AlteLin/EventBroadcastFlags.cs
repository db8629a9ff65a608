/*
 * Bit flags naming what casts or receives across interior, exterior, sim objects, terrain,
 * vegetation, buildings, clouds and particles.
 */
namespace AlteLin
{
    using System;

    /// <summary>
    /// Each member is its own power of two, so values combine with bitwise OR.
    /// </summary>
    [Flags]
    enum EventBroadcastFlags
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
        PARTICLES_CAST = 8192
    }
}
