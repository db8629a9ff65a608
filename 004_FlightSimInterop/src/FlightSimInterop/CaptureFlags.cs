/*
 * Bit flags for capture options, where DEFAULT is zero and so means no flag is set.
 */
using System;
namespace FlightSimInterop
{
	[Flags]
	internal enum CaptureFlags
	{
		DEFAULT = 0,
		TAGGED = 1
	}
}
