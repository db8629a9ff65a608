/*
 * Returns the outer length of a jagged short array as UIntPtr.
 */
using System;

namespace ZenreVio
{
	internal sealed class BitmapContext
	{
		internal static UIntPtr DisableDisk(short[][] array)
		{
			return (UIntPtr)(uint)array.Length;
		}
	}
}
