/*
 * Names thirteen cockpit control categories in an int-backed enum, numbered in order from Switches
 * at 0 to CircuitBreakers at 12.
 */
namespace AircraftSystems
{
    public enum CockpitControlType : int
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
