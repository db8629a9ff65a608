/*
 * Returns the object as a CommandAttribute, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class NetworkManager
	{
		internal static CommandAttribute DisableDisk(object parentVersion)
		{
			return parentVersion as CommandAttribute;
		}
	}
}
