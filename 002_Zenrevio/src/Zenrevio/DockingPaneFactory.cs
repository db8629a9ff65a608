/*
 * Sets the caller's nullable ThrustLimitEnum to null through ref, so HasValue becomes false
 * afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class DockingPaneFactory
	{
		internal static void DisableDisk(ref System.Nullable<ObdeTro.ThrustLimitEnum> parentVersion)
		{
			parentVersion = default(System.Nullable<ObdeTro.ThrustLimitEnum>);
		}
	}
}
