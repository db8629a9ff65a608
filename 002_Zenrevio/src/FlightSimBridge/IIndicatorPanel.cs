/*
 * Extends IPanelDevice with indicator access keyed by GlobalEntityId. The single read returns
 * int?, so it can yield null. SetIndicatorState is overloaded for an IndicatorState and for a
 * double.
 */
using CyvoTor;
using BeldaLor;

namespace FlightSimBridge
{
	public interface IIndicatorPanel : IPanelDevice
	{
		int? GetIndicator(GlobalEntityId id);

		void SetIndicatorState(GlobalEntityId id, IndicatorState state);

		void SetIndicatorFlag(GlobalEntityId id, bool value);

		void SetIndicatorValue(GlobalEntityId id, double value);

		void SetIndicatorState(GlobalEntityId id, double value);

		void SetIndicatorPair(GlobalEntityId id, bool first, bool second);
	}
}
