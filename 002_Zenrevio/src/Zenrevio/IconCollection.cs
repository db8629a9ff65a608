/*
 * Returns the object as a Phidgets.LED, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class IconCollection
	{
		internal static Phidgets.LED DisableDisk(object parentVersion)
		{
			return parentVersion as Phidgets.LED;
		}
	}
}
