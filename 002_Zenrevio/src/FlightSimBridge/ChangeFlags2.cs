/*
 * Flag set where DEFAULT is zero and CHANGED and TAGGED combine, so 3 means both.
 */
using System;

namespace FlightSimBridge
{
	[Flags]
	public enum ChangeFlags2
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2
	}
}
