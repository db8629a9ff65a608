/*
 * Hardware device contract that lists its entries, loads a table mapping groups to address arrays,
 * and then reads and writes values by address.
 */
using System.Collections.Generic;
using CyvoTor;
using BeldaLor;

namespace AircraftSystems
{
	public interface IHardwareProvider : IHardwareDevice
	{
		IEnumerable<HardwareEntry> GetHardwareEntries();
	void					LoadMappings(
															Dictionary<HardwareGroup,
															HardwareAddress[]> mappings);
	/// <summary>
	/// Reads return nullable values, so null is a result distinct from false or zero.
	/// </summary>
	bool?				GetBoolState(
															HardwareAddress address);
	/// <summary>
	/// This overload also takes a minimum and a maximum for the integer being read.
	/// </summary>
	int?				GetIntValue(
															HardwareAddress address,
															int minimum,
															int maximum);
	int?				GetIntValue(
															HardwareAddress address);
	int?				GetIntState(
															HardwareAddress address);

	/// <summary>
	/// The SetIndicator overloads accept a composite value, a state with a colour, a boolean or a
	/// double.
	/// </summary>
	void SetIndicator(
															HardwareAddress address, 
															IndicatorValue value);
	void SetIndicator(
															HardwareAddress address, 
															IndicatorState state, 
															IndicatorColor color);
	void SetIndicator(
															HardwareAddress address, 
															bool value);
	void SetIndicator(
															HardwareAddress address, 
															double value);
	}
}
