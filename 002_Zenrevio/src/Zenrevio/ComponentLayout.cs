/*
 * Returns the object as a Phidgets.AdvancedServo, or null when it is null or any other type.
 */
namespace ZenreVio
{
	internal sealed class ComponentLayout
	{
		internal static Phidgets.AdvancedServo DisableDisk(object parentVersion)
		{
			return parentVersion as Phidgets.AdvancedServo;
		}
	}
}
