/*
 * Parameterless generic factory that returns a T0.
 */
namespace AircraftSystems
{
    internal delegate T0 ResultProvider<T0>();
}
