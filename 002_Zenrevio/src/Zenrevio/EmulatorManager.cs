/*
 * Creates a CyvoTor.HardwareEntry array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class EmulatorManager
	{
		internal static CyvoTor.HardwareEntry[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.HardwareEntry[parentVersion];
		}
	}
}
