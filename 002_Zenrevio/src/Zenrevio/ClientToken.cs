/*
 * Creates an array of CyvoTor.ISwitch with the given length and default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class ClientToken
	{
		internal static CyvoTor.ISwitch[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.ISwitch[parentVersion];
		}
	}
}
