/*
 * Hardware device that also maps addresses to inputs and indicators. LoadMappings takes address
 * arrays grouped by HardwareAddressGroup. Reads return nullable values, so callers must handle
 * null, and ReadAnalog has an overload bounded by minimum and maximum. SetIndicator accepts a
 * display, a state and color, a bool or a double.
 */
using System.Collections.Generic;
using CyvoTor;
using BeldaLor;

namespace AircraftSystems
{
	public interface IHardwareRegistry : IHardwareDevice
	{
		IEnumerable<HardwareEntry> EnumerateEntries();

		void LoadMappings(Dictionary<HardwareAddressGroup, HardwareAddress[]> mappings);

		bool? ReadSwitch(HardwareAddress address);

		int? ReadAnalog(HardwareAddress address, int minimum, int maximum);

		int? ReadAnalog(HardwareAddress address);

		int? ReadCounter(HardwareAddress address);

		void SetIndicator(HardwareAddress address, DisplayContext display);

		void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color);

		void SetIndicator(HardwareAddress address, bool on);

		void SetIndicator(HardwareAddress address, double value);
	}
}
