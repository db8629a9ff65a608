/*
 * Returns an IS2ReportItem array's length as UIntPtr via an unsigned 32-bit value.
 */
using System;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class AspectLayout
	{
		internal static UIntPtr DisableDisk(IS2ReportItem[] array)
		{
			return (UIntPtr)(uint)array.Length;
		}
	}
}
