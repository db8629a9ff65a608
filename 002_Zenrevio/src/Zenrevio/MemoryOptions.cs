namespace ZenreVio
{
	internal sealed class MemoryOptions
	{
		internal static bool DisableDisk(EmulatorSite parentVersion, EmulatorSite propStoreLength)
		{
			// Result comes entirely from EmulatorSite.AddMenu with the same argument order.
			return EmulatorSite.AddMenu(parentVersion, propStoreLength);
		}
	}
}
