/*
 * Creates a ushort array of the given length with every element 0; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DomainToken
	{
		internal static ushort[] DisableDisk(int parentVersion)
		{
			return new ushort[parentVersion];
		}
	}
}
