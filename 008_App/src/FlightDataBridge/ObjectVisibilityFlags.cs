/*
 * Bit flags, each a distinct power of two, that pair a cast bit with a receive bit for each scene
 * category; clouds and particles have only a cast bit.
 */
using System;

namespace FlightDataBridge;

[Flags]
internal enum ObjectVisibilityFlags
{
	INTERIOR_CAST = 0x1,
	INTERIOR_RECEIVE = 0x2,
	EXTERIOR_CAST = 0x4,
	EXTERIOR_RECEIVE = 0x8,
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
