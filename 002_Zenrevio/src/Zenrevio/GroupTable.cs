/*
 * Returns the object as a Phidgets.MotorControl, or null when it is null or another type.
 */
namespace ZenreVio
{
	internal sealed class GroupTable
	{
		internal static Phidgets.MotorControl DisableDisk(object parentVersion)
		{
			return parentVersion as Phidgets.MotorControl;
		}
	}
}
