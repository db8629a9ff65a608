/*
 * Creates a ToolStripItem array of the given length; no items are built, so every slot starts
 * null.
 */
namespace ZenreVio
{
	internal sealed class DirectoryLoader
	{
		internal static System.Windows.Forms.ToolStripItem[] DisableDisk(int parentVersion)
		{
			return new System.Windows.Forms.ToolStripItem[parentVersion];
		}
	}
}
