/*
 * Flag values where IgnoreAndPopulate, 3, equals Ignore | Populate, and Include is 0.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	public enum ReferenceHandling
	{
		Include = 0,
		Ignore = 1,
		Populate = 2,
		IgnoreAndPopulate = 3
	}
}
