/*
 * Sets the caller's nullable ObdeTro.GlobalEntityEnum to null through ref, so HasValue becomes
 * false afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class MethodOptions
	{
		internal static void DisableDisk(ref System.Nullable<ObdeTro.GlobalEntityEnum> parentVersion)
		{
			parentVersion = default(System.Nullable<ObdeTro.GlobalEntityEnum>);
		}
	}
}
