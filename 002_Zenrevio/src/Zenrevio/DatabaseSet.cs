/*
 * Creates a CyvoTor.Leg array of the given length with default slots; a negative length throws
 * OverflowException.
 */
namespace ZenreVio
{
	internal sealed class DatabaseSet
	{
		internal static CyvoTor.Leg[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.Leg[parentVersion];
		}
	}
}
