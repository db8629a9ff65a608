/*
 * Change-state bits that combine: CHANGED | TAGGED gives 3, and DEFAULT (0) means no flag is set.
 */
using System;

namespace FlightSimBridge;

[Flags]
internal enum ChangeFlags
{
	DEFAULT = 0,
	CHANGED = 1,
	TAGGED = 2,
	BLOCK = 4
}
