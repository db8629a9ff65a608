/*
 * Returns the object as a WinForms ComboBox, or null when it is null or another control.
 */
namespace ZenreVio
{
	internal sealed class DriveResolver
	{
		internal static System.Windows.Forms.ComboBox DisableDisk(object parentVersion)
		{
			return parentVersion as System.Windows.Forms.ComboBox;
		}
	}
}
