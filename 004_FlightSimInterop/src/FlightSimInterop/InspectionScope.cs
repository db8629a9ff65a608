/*
 * Flags where Default and Itself share bit 1, Members is 2, and WithMembers combines both as 3.
 */
using System;
namespace FlightSimInterop
{
	[Flags]
	internal enum InspectionScope
	{
		Default = 1,
		Itself = 1,
		Members = 2,
		WithMembers = 3
	}
}
