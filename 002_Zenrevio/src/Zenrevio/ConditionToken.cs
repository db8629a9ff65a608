/*
 * Casts an object to Phidgets.MotorControlMotor; a value of any other type throws
 * InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ConditionToken
	{
		internal static Phidgets.MotorControlMotor DisableDisk(object parentVersion)
		{
			return (Phidgets.MotorControlMotor)parentVersion;
		}
	}
}
