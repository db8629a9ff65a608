/*
 * Panel control categories numbered implicitly from Switches = 0 to CircuitBreakers = 12;
 * inserting a member renumbers every later one.
 */
namespace Aircraft_Systems
{
    public enum PanelControlKind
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
