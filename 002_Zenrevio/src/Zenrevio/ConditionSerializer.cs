/*
 * Returns the BitmapSerializer array's length as nuint, e.g. 3 elements give 3; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ConditionSerializer
	{
		internal static nuint DisableDisk(FormAttribute.BitmapSerializer[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
