/*
 * Sets the caller's nullable PcitureLayout.ConditionSite to null through ref, so HasValue becomes
 * false afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class FormSettings
	{
		internal static void DisableDisk(ref System.Nullable<PcitureLayout.ConditionSite> parentVersion)
		{
			parentVersion = default(System.Nullable<PcitureLayout.ConditionSite>);
		}
	}
}
