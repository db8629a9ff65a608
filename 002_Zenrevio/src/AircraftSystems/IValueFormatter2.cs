/*
 * Contract that checks names for validity and turns values into strings.
 */
namespace AircraftSystems
{
    internal interface IValueFormatter2
    {
        bool IsValidName(string name);

        string FormatValue(_nvwbLwCLKTUwbVGLbGlQeV44b2d value);
    }
}
