/*
 * Four nullability modes with implicit values 0 through 3; Default is zero.
 */
namespace FlightSimBridge
{
	internal enum NullabilityMode
	{
		Default,
		AllowNull,
		Always,
		DisallowNull
	}
}
