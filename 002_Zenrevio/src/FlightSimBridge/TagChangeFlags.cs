/*
 * Flag set with DEFAULT at zero, so HasFlag(DEFAULT) is true for any value.
 */
using System;

namespace FlightSimBridge
{
	[Flags]
	public enum TagChangeFlags
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2
	}
}
