/*
 * Casts an object to a WinForms DataGridViewRow; null passes through and other types throw
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class MethodLayout
	{
		internal static System.Windows.Forms.DataGridViewRow DisableDisk(object parentVersion)
		{
			return (System.Windows.Forms.DataGridViewRow)parentVersion;
		}
	}
}
