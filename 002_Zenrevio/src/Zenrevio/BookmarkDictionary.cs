/*
 * Returns the serial-port Parity enum's runtime type handle without needing a value.
 */
using System;
using System.IO.Ports;

namespace ZenreVio
{
	internal sealed class BookmarkDictionary
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(Parity).TypeHandle;
		}
	}
}
