/*
 * Returns a WinForms Control array's length as UIntPtr via an unsigned 32-bit value.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed class BitmapHelper
	{
		internal static UIntPtr DisableDisk(Control[] array)
		{
			return (UIntPtr)(uint)array.Length;
		}
	}
}
