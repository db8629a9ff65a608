/*
 * Categories of controls, ranging from switches and indicators to levers and circuit breakers;
 * Switches is zero.
 */
namespace AircraftSystems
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
		CircuitBreakers,								
	}
}
