/*
 * Converts an object to IDisposable with as, yielding null when not implemented.
 */
using System;

namespace ZenreVio
{
	internal sealed class BitmapEditor
	{
		internal static IDisposable DisableDisk(object value)
		{
			return value as IDisposable;
		}
	}
}
