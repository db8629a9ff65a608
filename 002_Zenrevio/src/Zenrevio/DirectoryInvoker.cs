/*
 * Returns the object as a System.Type, or null when it is null or not a Type.
 */
using System;

namespace ZenreVio
{
	internal sealed class DirectoryInvoker
	{
		internal static System.Type DisableDisk(object parentVersion)
		{
			return parentVersion as System.Type;
		}
	}
}
