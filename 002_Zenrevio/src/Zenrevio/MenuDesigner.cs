/*
 * Creates a CyvoTor.IS2Component array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class MenuDesigner
	{
		internal static CyvoTor.IS2Component[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.IS2Component[parentVersion];
		}
	}
}
