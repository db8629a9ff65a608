/*
 * Creates a TrackBar array of the given length; no controls are built, so every slot starts null.
 */
namespace ZenreVio
{
	internal sealed class ConfigQueue
	{
		internal static System.Windows.Forms.TrackBar[] DisableDisk(int parentVersion)
		{
			return new System.Windows.Forms.TrackBar[parentVersion];
		}
	}
}
