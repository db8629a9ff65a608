/*
 * Returns the IElectricElement array's length as nuint, e.g. 9 give 9; null throws
 * NullReferenceException.
 */
using System;

namespace ZenreVio
{
	internal sealed class ImageTable
	{
		internal static nuint DisableDisk(CyvoTor.IElectricElement[] parentVersion)
		{
			return (nuint)parentVersion.Length;
		}
	}
}
