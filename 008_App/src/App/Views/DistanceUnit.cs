/*
 * Two distance units; METERS is zero, so it is the default value.
 */
namespace App.Views
{
    internal enum DistanceUnit
    {
        METERS,
        FEET
    }
}
