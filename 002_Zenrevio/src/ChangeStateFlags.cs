/*
 * Changed and tagged bits plus a BLOCK bit (0x4); all three set gives 0x7.
 */
using System;

[Flags]
internal enum ChangeStateFlags
{
	DEFAULT = 0x0,
	CHANGED = 0x1,
	TAGGED = 0x2,
	BLOCK = 0x4
}
