/*
 * Panel hardware access keyed by HardwareAddress. An address map is supplied per hardware group.
 * Reads return nullable values, where null means no value was obtained. SetIndicator overloads
 * drive an output from a descriptor, a state and colour, an on/off flag, or a number.
 */
using System.Collections.Generic;
using CyvoTor;
using BeldaLor;

namespace FlightSimBridge;

public interface IHardwareInterface : IPanelDevice
{
	IEnumerable<HardwareEntry> GetHardwareEntries();

	void SetAddressMap(Dictionary<HardwareGroup, HardwareAddress[]> addressMap);

	bool? ReadBooleanState(HardwareAddress address);

	int? ReadIntegerValue(HardwareAddress address, int minimum, int maximum);

	int? ReadIntegerValue(HardwareAddress address);

	int? ReadIntegerState(HardwareAddress address);

	void SetIndicator(HardwareAddress target, DataDescriptor descriptor);

	void SetIndicator(HardwareAddress target, IndicatorState state, IndicatorColor color);

	void SetIndicator(HardwareAddress target, bool isOn);

	void SetIndicator(HardwareAddress target, double value);
}
