/*
 * Thirteen bits pairing cast and receive options for each surface; cast bits are 1, 4, 16 and so
 * on. For example, TERRAIN_CAST|TERRAIN_RECEIVE is 64+128 = 192.
 */
using System;

namespace Aircraft_Systems
{
    [Flags]
    internal enum ShadowFlags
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
    }
}
