/*
 * Traffic pattern legs: DOWNWIND is zero, BASE is one, STRAIGHT_IN is two.
 */
namespace FlightSimInterop
{
    internal enum TrafficLegKind
    {
        DOWNWIND,
        BASE,
        STRAIGHT_IN
    }
}
