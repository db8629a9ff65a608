/*
 * Thirteen output categories, numbered 0 to 12 in declaration order.
 */
using ObdeTro;


public enum OutputCategory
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
