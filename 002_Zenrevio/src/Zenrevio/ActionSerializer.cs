using System;
using CyvoTor;

namespace ZenreVio
{
	internal sealed class ActionSerializer
	{
		/// <summary>
		/// Length as an unsigned pointer-sized value; a null array throws.
		/// </summary>
		internal static UIntPtr DisableDisk(Waypoint[] array)
		{
			return (UIntPtr)(uint)array.Length;
		}
	}
}
