/*
 * Creates a Page array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class ConnectionService
	{
		internal static Page[] DisableDisk(int parentVersion)
		{
			return new Page[parentVersion];
		}
	}
}
