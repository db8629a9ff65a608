/*
 * Combinable change, tag and block bits; DEFAULT (zero) means no bit is set.
 */
using System;

namespace Aviation.Simulation
{
	[Flags]
	internal enum ChangeFlags2
	{
		DEFAULT = 0,
		CHANGED = 1,
		TAGGED = 2,
		BLOCK = 4
	}
}
