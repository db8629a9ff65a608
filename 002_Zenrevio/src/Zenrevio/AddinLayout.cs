/*
 * Casts an object to the Prepar3D SimConnect weather observation type; other types throw
 * InvalidCastException.
 */
using LockheedMartin.Prepar3D.SimConnect;

namespace ZenreVio
{
	internal sealed class AddinLayout
	{
		internal static SIMCONNECT_RECV_WEATHER_OBSERVATION DisableDisk(object value)
		{
			return (SIMCONNECT_RECV_WEATHER_OBSERVATION)value;
		}
	}
}
