/*
 * Casts an object to Phidgets.Servo; a value of any other type throws InvalidCastException.
 */
namespace ZenreVio
{
	internal sealed class ServoProxy
	{
		internal static Phidgets.Servo DisableDisk(object parentVersion)
		{
			return (Phidgets.Servo)parentVersion;
		}
	}
}
