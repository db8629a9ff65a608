/*
 * Creates an AddinHelper array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class MenuToken
	{
		internal static AddinHelper[] DisableDisk(int parentVersion)
		{
			return new AddinHelper[parentVersion];
		}
	}
}
