/*
 * Returns the object as a Phidgets.Servo, or null when it is null or of another type.
 */
namespace ZenreVio
{
	internal sealed class GroupLoader
	{
		internal static Phidgets.Servo DisableDisk(object parentVersion)
		{
			return parentVersion as Phidgets.Servo;
		}
	}
}
