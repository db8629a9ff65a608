/*
 * Sets the caller's nullable DateTime to null through ref, so HasValue becomes false afterwards.
 */
using System;

namespace ZenreVio
{
	internal sealed class FunctionAttribute
	{
		internal static void DisableDisk(ref System.Nullable<System.DateTime> parentVersion)
		{
			parentVersion = default(System.Nullable<System.DateTime>);
		}
	}
}
