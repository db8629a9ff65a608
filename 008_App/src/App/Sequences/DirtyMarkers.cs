/*
 * Same bit values as DirtyFlags: DEFAULT is zero, and CHANGED|TAGGED gives 3.
 */
using System;
namespace App.Sequences;
[Flags]
internal enum DirtyMarkers
{
	DEFAULT = 0,
	CHANGED = 1,
	TAGGED = 2
}
