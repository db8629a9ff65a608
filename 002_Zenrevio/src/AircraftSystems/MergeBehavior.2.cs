/*
 * Ignore is zero and holds no bit, so only Merge can be tested by masking.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	public enum MergeBehavior
	{
		Ignore = 0,
		Merge = 1
	}
}
