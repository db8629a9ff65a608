/*
 * Bit flags for access settings, with DEFAULT as zero and READ_ONLY as the lowest bit.
 */
using System;

namespace Annotations
{
	[Flags]
	internal enum AccessFlags2
	{
		DEFAULT = 0,
		READ_ONLY = 1
	}
}
