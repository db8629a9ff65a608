/*
 * Hardware-facing contract that reads data entries and drives indicators, flags, gauges and trims,
 * each addressed by a BeldaLor.GlobalEntityId.
 */
using CyvoTor;
namespace FlightSimInterop
{
	internal interface IIndicatorAccess : HardwareImplementor
	{
		/// <summary>
		/// The nullable return lets a lookup report no value without a sentinel int.
		/// </summary>
		int? GetDataEntry(BeldaLor.GlobalEntityId dataEntryId);
		void SetIndicator(BeldaLor.GlobalEntityId indicatorId, IndicatorState state);
		void SetFlag(BeldaLor.GlobalEntityId toggleSwitchId, bool doubleState);
		void SetValue(BeldaLor.GlobalEntityId gaugeId, double value);
		void SetIndicator(BeldaLor.GlobalEntityId rotaryId, double value);
		void SetFlags(BeldaLor.GlobalEntityId trimId, bool forward, bool trimBig);
	}
}
