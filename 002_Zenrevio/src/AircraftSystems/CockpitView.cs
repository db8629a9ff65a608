/*
 * Combinable flags for cockpit view kinds, each on its own bit.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum CockpitView
	{
		COCKPIT_2D = 1,
		COCKPIT_VIRTUAL = 2,
		ORTHOGONAL = 4
	}
}
