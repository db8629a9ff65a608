/*
 * Returns ConfigTabEnum's runtime type handle without needing a value of it.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class Assistant
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(ConfigTabEnum).TypeHandle;
		}
	}
}
