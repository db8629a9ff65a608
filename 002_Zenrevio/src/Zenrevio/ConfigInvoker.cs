/*
 * Sets the caller's nullable climbModeEnum to null through ref, so HasValue becomes false
 * afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class ConfigInvoker
	{
		internal static void DisableDisk(ref System.Nullable<DomainContext.climbModeEnum> parentVersion)
		{
			parentVersion = default(System.Nullable<DomainContext.climbModeEnum>);
		}
	}
}
