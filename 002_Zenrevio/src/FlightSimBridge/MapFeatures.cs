/*
 * Flag bits 16 to 19; IGNORE_WAVES and TERRAIN_AVG share bit 19 (524288).
 */
using System;

namespace FlightSimBridge;

[Flags]
internal enum MapFeatures {
  TERRAIN = 65536,
  PLATFORMS = 131072,
  BATHYMETRY = 262144,
  IGNORE_WAVES = 524288,
  TERRAIN_AVG = 524288,
}
