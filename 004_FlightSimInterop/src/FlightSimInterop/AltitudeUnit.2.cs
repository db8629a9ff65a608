/*
 * Names two altitude units, meters as 0 and feet as 1, so each converts to and from its int value.
 */
namespace FlightSimInterop
{
    internal enum AltitudeUnit
    {
        METERS = 0,
        FEET = 1,
    }
}
