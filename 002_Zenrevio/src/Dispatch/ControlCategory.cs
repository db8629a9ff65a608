/*
 * Sorts controls into thirteen categories, from Switches through CircuitBreakers.
 */
namespace Dispatch
{
	public enum ControlCategory
	{
		Switches,
		SwitchMCP,
		Indicators,
		IndicatorMCP,
		Gauges,
		Displays,
		Gates,
		Numerical,
		Audio,
		Analog,
		Encoders,
		Levers,
		CircuitBreakers
	}
}
