/*
 * Supplies the selector's port names from FTDI devices, each shown as "FTDI " plus the device
 * description, and reports whether the named driver feature is enabled.
 */
using System.Collections.Generic;
using System.Linq;

namespace AlteLin
{
	public abstract class FtdiPortConfig : PortSelectorConfig
	{
		public bool IsDriverAvailable()
		{
			return HardwareManager.IsFeatureEnabled("FTD2XX.DLL");
		}

		public override IEnumerable<string> GetPortNames()
		{
			return FtdiDeviceSource.Devices.Select(e => "FTDI " + e.Description);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected FtdiPortConfig()
		{
		}
	}
}
