/*
 * Two project kinds; ConsoleApplication is zero and so the default value.
 */
namespace AircraftSystems
{
    internal enum ProjectKind
    {
        ConsoleApplication,
        WinFormsApplication
    }
}
