/*
 * Holds a level, an index, a selector switch, a lamp, two network elements, coordinates and lower
 * and upper limits. It exposes the status element, the limits and the coordinates read-only, with
 * a fixed base value of 115.
 */
using AlteLin;
internal class QuantityModel : Element, IGeoCoordinates
{
    private int level;
    private int index;
    private MultiStateSwitch selector;
    private IndicatorLamp lamp;
    private NetworkElement statusElement;
    private NetworkElement secondaryElement;
    private double latitude;
    private double longitude;
    private double lowerLimit;
    private double upperLimit;
    private double? latchedValue;

    public NetworkElement StatusElement
    {
        get
        {
            return statusElement;
        }
        // Only this class can replace the status element.
        private set
        {
            statusElement = value;
        }
    }

    public double LowerLimitValue
    {
        get
        {
            return lowerLimit;
        }
    }

    public double UpperLimitValue
    {
        get
        {
            return upperLimit;
        }
    }

    public override double GetBaseValue()
    {
        return 115d;
    }

    public double GetLatitude()
    {
        return latitude;
    }

    public double GetLongitude()
    {
        return longitude;
    }
}
