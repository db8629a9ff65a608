/*
 * Creates a CyvoTor.HardwareAddress array of the given length with default slots; a negative
 * length throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class EditorSite
	{
		internal static CyvoTor.HardwareAddress[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.HardwareAddress[parentVersion];
		}
	}
}
