/*
 * Creates a WinForms Control array of the given length; no controls are built, so every slot
 * starts null.
 */
namespace ZenreVio
{
	internal sealed class DriveStream
	{
		internal static System.Windows.Forms.Control[] DisableDisk(int parentVersion)
		{
			return new System.Windows.Forms.Control[parentVersion];
		}
	}
}
