/*
 * Returns the object as a CyvoTor.PortOption, or null when it is null or another type.
 */
namespace ZenreVio
{
	internal sealed class ConditionCollection
	{
		internal static CyvoTor.PortOption DisableDisk(object parentVersion)
		{
			return parentVersion as CyvoTor.PortOption;
		}
	}
}
