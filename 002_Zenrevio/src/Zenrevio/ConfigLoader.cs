/*
 * Returns the nullable array's length as nuint; slots holding null still count toward the length.
 */
using System;

namespace ZenreVio
{
	internal sealed class ConfigLoader
	{
		internal static nuint DisableDisk(System.Nullable<ObdeTro.GlobalEntityEnum>[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
