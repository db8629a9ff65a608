/*
 * Flag set where DEFAULT is zero with no bits and TAGGED is 1.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum TagMode
	{
		DEFAULT,
		TAGGED
	}
}
