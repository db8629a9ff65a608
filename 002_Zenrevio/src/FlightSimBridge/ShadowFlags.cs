namespace FlightSimBridge;

using System;

/// <summary>
/// Each cast or receive flag is its own bit, so they combine, and CLOUDS and PARTICLES only have a
/// cast flag.
/// </summary>
[Flags]
internal enum ShadowFlags
{
  INTERIOR_CAST = 1 << 0, // 0x0001
  INTERIOR_RECEIVE = 1 << 1, // 0x0002
  EXTERIOR_CAST = 1 << 2, // 0x0004 
  EXTERIOR_RECEIVE = 1 << 3, // 0x0008
  SIMOBJECTS_CAST = 1 << 4, // 0x0010
  SIMOBJECTS_RECEIVE = 1 << 5, // 0x0020
  TERRAIN_CAST = 1 << 6, // 0x0040
  TERRAIN_RECEIVE = 1 << 7, // 0x0080
  VEGETATION_CAST = 1 << 8, // 0x0100
  VEGETATION_RECEIVE = 1 << 9, // 0x0200
  BUILDINGS_CAST = 1 << 10, // 0x0400
  BUILDINGS_RECEIVE = 1 << 11, // 0x0800
  CLOUDS_CAST = 1 << 12, // 0x1000
  PARTICLES_CAST = 1 << 13, // 0x2000
}
