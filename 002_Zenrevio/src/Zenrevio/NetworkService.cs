/*
 * Creates a DateTime array of the given length with every element DateTime.MinValue; negative
 * lengths throw OverflowException.
 */
using System;

namespace ZenreVio
{
	internal sealed class NetworkService
	{
		internal static System.DateTime[] DisableDisk(int parentVersion)
		{
			return new System.DateTime[parentVersion];
		}
	}
}
