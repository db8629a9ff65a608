/*
 * Creates a CyvoTor.TermProc array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class MethodSerializer
	{
		internal static CyvoTor.TermProc[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.TermProc[parentVersion];
		}
	}
}
