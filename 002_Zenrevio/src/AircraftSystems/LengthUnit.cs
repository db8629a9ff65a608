/*
 * Two length units; METERS is zero, so an unset unit reads as meters.
 */
namespace AircraftSystems
{
    internal enum LengthUnit
    {
        METERS,
        FEET
    }
}
