/*
 * Returns the object as a CyvoTor.Lever, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class MethodStream
	{
		internal static CyvoTor.Lever DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.Lever;
		}
	}
}
