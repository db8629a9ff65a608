/*
 * Creates a CyvoTor.IOElementType array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class ControlService
	{
		internal static CyvoTor.IOElementType[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.IOElementType[parentVersion];
		}
	}
}
