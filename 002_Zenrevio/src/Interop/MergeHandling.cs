/*
 * Merge flags, where Ignore is zero and Merge is bit 1.
 */
using System;

namespace Interop
{
	[Flags]
	public enum MergeHandling
	{
		Ignore = 0,
		Merge = 1
	}
}
