/*
 * Default and Itself share the value 1; WithMembers is Itself | Members, which is 3.
 */
using System;

namespace AircraftSystems
{
	[Flags]
	internal enum CloneDepth
	{
		Default = 1,
		Itself = 1,
		Members = 2,
		WithMembers = 3
	}
}
