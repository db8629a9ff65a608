/*
 * Bit flags. IGNORE_WAVES and TERRAIN_AVG share the value 524288, so setting either one sets both.
 */
using System;

namespace Dispatch
{
	[Flags]
	internal enum WaterDetectionFlags
	{
		TERRAIN = 65536,
		PLATFORMS = 131072,
		BATHYMETRY = 262144,
		IGNORE_WAVES = 524288,
		TERRAIN_AVG = 524288
	}
}
