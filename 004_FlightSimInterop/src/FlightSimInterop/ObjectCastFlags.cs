/*
 * Flags for object categories such as interior, exterior and terrain; each category takes two
 * adjacent bits, cast low and receive high.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum ObjectCastFlags
    {
        INTERIOR_CAST = 0x00000001,
        INTERIOR_RECEIVE = 0x00000002,
        EXTERIOR_CAST = 0x00000004,
        EXTERIOR_RECEIVE = 0x00000008,
        SIMOBJECTS_CAST = 0x00000010,
        SIMOBJECTS_RECEIVE = 0x00000020,
        TERRAIN_CAST = 0x00000040,
        TERRAIN_RECEIVE = 0x00000080,
        VEGETATION_CAST = 0x00000100,
        VEGETATION_RECEIVE = 0x00000200,
        BUILDINGS_CAST = 0x00000400,
        BUILDINGS_RECEIVE = 0x00000800,
        /// <summary>
        /// CLOUDS and PARTICLES have only a cast bit, so PARTICLES_CAST sits directly after
        /// CLOUDS_CAST at 0x2000.
        /// </summary>
        CLOUDS_CAST = 0x00001000,
        PARTICLES_CAST = 0x00002000
    }
}
