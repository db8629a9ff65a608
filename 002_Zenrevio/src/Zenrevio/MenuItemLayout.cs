/*
 * Creates a CyvoTor.FailGroupEnum array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class MenuItemLayout
	{
		internal static CyvoTor.FailGroupEnum[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.FailGroupEnum[parentVersion];
		}
	}
}
