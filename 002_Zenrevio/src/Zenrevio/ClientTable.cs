/*
 * Resets a SimConnect initial-position structure, passed by reference, to its default value.
 */
using Microsoft.FlightSimulator.SimConnect;

namespace ZenreVio
{
	internal sealed class ClientTable
	{
		internal static void DisableDisk(ref SIMCONNECT_DATA_INITPOSITION target)
		{
			target = default(SIMCONNECT_DATA_INITPOSITION);
		}
	}
}
