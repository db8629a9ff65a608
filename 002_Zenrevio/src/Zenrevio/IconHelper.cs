/*
 * Returns the string array's length as nuint, counting null entries too; a null array throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class IconHelper
	{
		internal static nuint DisableDisk(string[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
