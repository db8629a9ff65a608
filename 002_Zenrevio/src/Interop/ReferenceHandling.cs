/*
 * Flags where All equals Objects | Arrays, that is 1 | 2 = 3.
 */
using System;

namespace Interop
{
	[Flags]
	public enum ReferenceHandling
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3
	}
}
