/*
 * Tests whether the first DateTime is at or before the second by ticks, ignoring Kind; equal times
 * give true.
 */
using System;

namespace ZenreVio
{
	internal sealed class DockingPaneSet
	{
		internal static bool DisableDisk(System.DateTime parentVersion, System.DateTime propStoreLength)
		{
			return parentVersion <= propStoreLength;
		}
	}
}
