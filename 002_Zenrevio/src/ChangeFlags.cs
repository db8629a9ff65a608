/*
 * Bit flags for changed and tagged states; CHANGED | TAGGED gives 0x3.
 */
using System;

[Flags]
public enum ChangeFlags
{
	DEFAULT = 0x0,
	CHANGED = 0x1,
	TAGGED = 0x2
}
