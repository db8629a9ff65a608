/*
 * Resets the caller's SimConnect initial-position struct through ref so every field holds its
 * default zero value.
 */
namespace ZenreVio
{
	internal sealed class Menu
	{
		internal static void DisableDisk(ref LockheedMartin.Prepar3D.SimConnect.SIMCONNECT_DATA_INITPOSITION parentVersion)
		{
			parentVersion = default(LockheedMartin.Prepar3D.SimConnect.SIMCONNECT_DATA_INITPOSITION);
		}
	}
}
