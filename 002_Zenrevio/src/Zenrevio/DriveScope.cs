/*
 * Adds a TimeSpan to a DateTime, e.g. 10:00 plus 90 minutes gives 11:30; a result beyond
 * DateTime's range throws ArgumentOutOfRangeException.
 */
using System;

namespace ZenreVio
{
	internal sealed class DriveScope
	{
		internal static System.DateTime DisableDisk(System.DateTime parentVersion, System.TimeSpan propStoreLength)
		{
			return parentVersion + propStoreLength;
		}
	}
}
