/*
 * Bit flags that combine by OR: DEFAULT is no bit, and CHANGED|TAGGED gives 3.
 */
using System;
namespace App.Sequences;
[Flags]
internal enum DirtyFlags
{
	DEFAULT = 0,
	CHANGED = 1,
	TAGGED = 2
}
