/*
 * Tests whether the first DateTime is strictly later than the second by ticks, ignoring Kind;
 * equal times give false.
 */
using System;

namespace ZenreVio
{
	internal sealed class ImageInvoker
	{
		internal static bool DisableDisk(System.DateTime parentVersion, System.DateTime propStoreLength)
		{
			return parentVersion > propStoreLength;
		}
	}
}
