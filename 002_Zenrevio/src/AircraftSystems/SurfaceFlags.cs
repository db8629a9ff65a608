/*
 * Flag bits above 0xFFFF; IGNORE_WAVES and TERRAIN_AVG share the same bit, 0x80000.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum SurfaceFlags
	{
		TERRAIN = 0x10000,
		PLATFORMS = 0x20000,
		BATHYMETRY = 0x40000,
		IGNORE_WAVES = 0x80000,
		TERRAIN_AVG = 0x80000
	}
}
