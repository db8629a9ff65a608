/*
 * Returns the IConfigInputControl array's length as nuint, e.g. 6 give 6; a null array throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class IconSerializer
	{
		internal static nuint DisableDisk(BeldaLor.IConfigInputControl[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
