namespace ZenreVio
{
	internal sealed class MemoryOptions
	{
		internal static bool DisableDisk(EmulatorSite parentVersion, EmulatorSite propStoreLength)
		{
			// Result comes entirely from EmulatorSite's > with the same argument order.
			return parentVersion > propStoreLength;
		}
	}
}
