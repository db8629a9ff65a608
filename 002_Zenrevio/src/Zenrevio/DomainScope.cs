/*
 * Sets the caller's nullable int to null through ref, so HasValue becomes false.
 */
using System;

namespace ZenreVio
{
	internal sealed class DomainScope
	{
		internal static void DisableDisk(ref System.Nullable<int> parentVersion)
		{
			parentVersion = default(System.Nullable<int>);
		}
	}
}
