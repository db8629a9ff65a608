/*
 * Sets the caller's nullable BeldaLor.RadioIDEnum to null through ref, so HasValue becomes false
 * afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class GroupEditor
	{
		internal static void DisableDisk(ref System.Nullable<BeldaLor.RadioIDEnum> parentVersion)
		{
			parentVersion = default(System.Nullable<BeldaLor.RadioIDEnum>);
		}
	}
}
