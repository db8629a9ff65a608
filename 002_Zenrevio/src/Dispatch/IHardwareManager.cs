/*
 * Extends IDeviceProvider with reads and writes keyed by HardwareAddress. LoadAddressMap takes
 * addresses grouped by HardwareGroup. Reads return nullable values so an implementation can answer
 * null, and SetIndicator has four overloads for different kinds of state.
 */
using System.Collections.Generic;
using CyvoTor;

namespace Dispatch
{
	public interface IHardwareManager : IDeviceProvider
	{
		IEnumerable<HardwareEntry> GetEntries();
		void LoadAddressMap(Dictionary<HardwareGroup, HardwareAddress[]> addressMap);

		bool? GetSwitchState(CyvoTor.HardwareAddress address);

		int? GetAnalogValue(CyvoTor.HardwareAddress address, int minimum, int maximum);

		int? GetAnalogValue(CyvoTor.HardwareAddress address);

		int? GetDisplayValue(CyvoTor.HardwareAddress address);

		void SetIndicator(HardwareAddress address, _mbTLzg0u9HX65mVgdzZcN9pBVYt state);

		void SetIndicator(HardwareAddress address, IndicatorState state, BeldaLor.IndicatorColor color);

		void SetIndicator(HardwareAddress address, bool on);

		void SetIndicator(HardwareAddress address, double value);
	}
}
