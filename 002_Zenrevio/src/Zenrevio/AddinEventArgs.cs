/*
 * Returns the WinForms ComboBox runtime type handle without creating a control.
 */
using System;
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed class AddinEventArgs
	{
		internal static RuntimeTypeHandle DisableDisk()
		{
			return typeof(ComboBox).TypeHandle;
		}
	}
}
