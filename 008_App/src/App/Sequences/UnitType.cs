/*
 * Unit choices: radians at 0, then degrees, then meters.
 */
namespace App.Sequences
{
    internal enum UnitType
    {
        RADIANS,
        DEGREES,
        METERS
    };
}
