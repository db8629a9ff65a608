/*
 * Three levels with explicit values 0 to 2; Primary is the default value.
 */
namespace AircraftSystems
{
    internal enum SelectionLevel
    {
        Primary = 0,
        Secondary = 1,
        Tertiary = 2
    }
}
