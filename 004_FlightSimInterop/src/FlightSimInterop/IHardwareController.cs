/*
 * Contract for reading switches, values and positions from hardware and for driving its
 * indicators, each located by a HardwareAddress after group mappings are loaded. Every read
 * returns a nullable result, so callers must handle null.
 */
using System.Collections.Generic;
using CyvoTor;
using BeldaLor;

namespace FlightSimInterop
{
	internal interface IHardwareController : IIndicatorBase
	{
		IEnumerable<HardwareEntry> EnumerateDevices();

		void LoadMappings(Dictionary<HardwareGroup, HardwareAddress[]> mappings);

		bool? IsSwitchOn(HardwareAddress address);

		/// <summary>
		/// This overload passes minimum and maximum bounds along with the address.
		/// </summary>
		int? ReadValue(HardwareAddress address, int minimum, int maximum);

		int? ReadValue(HardwareAddress address);

		int? ReadPosition(HardwareAddress address);

		/// <summary>
		/// Four overloads set an indicator by mode, by state with color, by on/off, or by a number.
		/// </summary>
		void SetIndicator(HardwareAddress address, IndicatorMode mode);

		void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color);

		void SetIndicator(HardwareAddress address, bool on);

		void SetIndicator(HardwareAddress address, double value);
	}
}
