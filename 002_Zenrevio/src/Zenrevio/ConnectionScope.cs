/*
 * Creates a StoreContext array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class ConnectionScope
	{
		internal static StoreContext[] DisableDisk(int parentVersion)
		{
			return new StoreContext[parentVersion];
		}
	}
}
