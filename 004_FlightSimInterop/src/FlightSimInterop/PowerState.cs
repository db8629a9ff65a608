/*
 * Power switch state: OFF is 0 and the default, ON is 1.
 */
namespace FlightSimInterop
{
	internal enum PowerState
	{
		OFF,
		ON
	}
}
