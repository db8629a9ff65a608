/*
 * One-bit flag enum: DEFAULT (0) is untagged and TAGGED (0x1) is tagged.
 */
using System;

[Flags]
public enum TagFlags
{
	DEFAULT = 0x0,
	TAGGED = 0x1
}
