/*
 * Bit mask giving each scene category a cast bit and usually a receive bit, each its own power of
 * two from 1 to 4096.
 */
using System;

namespace FlightSimInterop
{
    [Flags]
    internal enum ChannelMask
    {
        INTERIOR_CAST = 1,
        INTERIOR_RECEIVE = 2,
        EXTERIOR_CAST = 4,
        EXTERIOR_RECEIVE = 8,
        SIMOBJECTS_CAST = 16,
        SIMOBJECTS_RECEIVE = 32,
        /// <summary>
        /// Example: TERRAIN_CAST | TERRAIN_RECEIVE is 64 + 128 = 192.
        /// </summary>
        TERRAIN_CAST = 64,
        TERRAIN_RECEIVE = 128,
        VEGETATION_CAST = 256,
        VEGETATION_RECEIVE = 512,
        BUILDINGS_CAST = 1024,
        BUILDINGS_RECEIVE = 2048,
        /// <summary>
        /// Clouds have only a cast bit; no receive bit follows it.
        /// </summary>
        CLOUDS_CAST = 4096,
    }
}
