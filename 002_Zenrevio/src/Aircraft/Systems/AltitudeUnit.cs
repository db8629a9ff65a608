/*
 * Lists two altitude units: METERS is 0 and FEET is 1.
 */
namespace Aircraft_Systems
{
    internal enum AltitudeUnit
    {
        METERS,
        FEET
    }
}
