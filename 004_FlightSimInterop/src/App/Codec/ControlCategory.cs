/*
 * Numbers control categories from 0 to 12 with no gaps; casting an unlisted integer gives an
 * unnamed value, not an error.
 */
namespace App.Codec
{
    public enum ControlCategory
    {
        Switches = 0,
        SwitchMCP = 1,
        Indicators = 2,
        IndicatorMCP = 3,
        Gauges = 4,
        Displays = 5,
        Gates = 6,
        Numerical = 7,
        Audio = 8,
        Analog = 9,
        Encoders = 10,
        Levers = 11,
        CircuitBreakers = 12,
    }
}
