/*
 * Returns the object as a CyvoTor.IOGate, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class MemoryList
	{
		internal static CyvoTor.IOGate DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.IOGate;
		}
	}
}
