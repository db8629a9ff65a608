/*
 * Returns a FieldInfo array's length as UIntPtr via an unsigned 32-bit value.
 */
using System;
using System.Reflection;

namespace ZenreVio
{
	internal sealed class AddinType
	{
		internal static UIntPtr DisableDisk(FieldInfo[] array)
		{
			return (UIntPtr)(uint)array.Length;
		}
	}
}
