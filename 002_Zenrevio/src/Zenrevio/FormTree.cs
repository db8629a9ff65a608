/*
 * Creates a CyvoTor.IComponent array of the given length with default slots; a negative length
 * throws OverflowException.
 */
namespace ZenreVio
{
	internal sealed class FormTree
	{
		internal static CyvoTor.IComponent[] DisableDisk(int parentVersion)
		{
			return new CyvoTor.IComponent[parentVersion];
		}
	}
}
