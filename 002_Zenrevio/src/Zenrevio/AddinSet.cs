/*
 * Casts an object to the Flight Simulator SimConnect weather observation type; other types throw
 * InvalidCastException.
 */
using Microsoft.FlightSimulator.SimConnect;

namespace ZenreVio
{
	internal sealed class AddinSet
	{
		internal static SIMCONNECT_RECV_WEATHER_OBSERVATION DisableDisk(object value)
		{
			return (SIMCONNECT_RECV_WEATHER_OBSERVATION)value;
		}
	}
}
