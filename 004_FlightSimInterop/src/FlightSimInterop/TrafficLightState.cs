/*
 * States start at 1, so a default-initialized value, 0, matches no member.
 */
namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    internal enum TrafficLightState
    {
        Green = 1,
        Amber = 2,
        Red = 3,
        None = 4,
    }
#pragma warning restore 169

#pragma warning restore 649

}
