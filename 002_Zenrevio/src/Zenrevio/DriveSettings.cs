/*
 * Sets the caller's nullable BeldaLor.Weight to null through ref, so HasValue becomes false
 * afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class DriveSettings
	{
		internal static void DisableDisk(ref System.Nullable<BeldaLor.Weight> parentVersion)
		{
			parentVersion = default(System.Nullable<BeldaLor.Weight>);
		}
	}
}
