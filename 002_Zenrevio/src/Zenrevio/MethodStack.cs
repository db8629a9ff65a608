/*
 * Returns the object as a WinForms RadioButton, or null when it is null or another control.
 */
namespace ZenreVio
{
	internal sealed class MethodStack
	{
		internal static System.Windows.Forms.RadioButton DisableDisk(object parentVersion)
		{
			return parentVersion as System.Windows.Forms.RadioButton;
		}
	}
}
