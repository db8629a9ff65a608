/*
 * Returns a byte array's length as UIntPtr, going through an unsigned 32-bit value.
 */
using System;

namespace ZenreVio
{
	internal sealed class ActivitySerializer
	{
		internal static UIntPtr DisableDisk(byte[] array)
		{
			return (UIntPtr)(uint)array.Length;
		}
	}
}
