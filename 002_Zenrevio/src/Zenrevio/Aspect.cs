/*
 * Returns CockpitSetupItemsEnum's runtime type handle without needing a value of it.
 */
using System;
using ObdeTro;

namespace ZenreVio
{
	internal sealed class Aspect
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(CockpitSetupItemsEnum).TypeHandle;
		}
	}
}
