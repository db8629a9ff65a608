/*
 * Returns the runtime type handle of BeldaLor.IndicatorColor, taking no arguments and reading no
 * state.
 */
using System;

namespace ZenreVio
{
	internal sealed class IconToken
	{
		internal static System.RuntimeTypeHandle DisableDisk()
		{
			return typeof(BeldaLor.IndicatorColor).TypeHandle;
		}
	}
}
