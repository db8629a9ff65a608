/*
 * Returns IOElementType's runtime type handle without needing a value of it.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class ClientHelper
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(IOElementType).TypeHandle;
		}
	}
}
