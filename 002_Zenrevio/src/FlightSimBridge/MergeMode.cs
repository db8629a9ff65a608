/*
 * Merge flag where Ignore is zero, so a default value means ignore.
 */
using System;

namespace FlightSimBridge
{
	[Flags]
	internal enum MergeMode
	{
		Ignore = 0,
		Merge = 1
	}
}
