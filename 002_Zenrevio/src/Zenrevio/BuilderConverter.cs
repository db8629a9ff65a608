/*
 * Returns a bool array's length as UIntPtr via an unsigned 32-bit value.
 */
using System;

namespace ZenreVio
{
	internal sealed class BuilderConverter
	{
		internal static UIntPtr DisableDisk(bool[] array)
		{
			return (UIntPtr)(uint)array.Length;
		}
	}
}
