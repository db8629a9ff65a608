/*
 * Creates an ObdeTro.EFIS array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class EfisArrayProxy
	{
		internal static ObdeTro.EFIS[] DisableDisk(int parentVersion)
		{
			return new ObdeTro.EFIS[parentVersion];
		}
	}
}
