/*
 * Creates a CyvoTor.TR array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class EmulatorOptions
	{
		internal static CyvoTor.TR[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.TR[parentVersion];
		}
	}
}
