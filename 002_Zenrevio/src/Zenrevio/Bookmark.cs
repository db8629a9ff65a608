/*
 * Returns IUpdater's runtime type handle without needing an implementing instance.
 */
using System;
using BeldaLor;

namespace ZenreVio
{
	internal sealed class Bookmark
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(IUpdater).TypeHandle;
		}
	}
}
