/*
 * Delegate type that takes its arguments as a params object array and returns object.
 */
namespace AircraftSystems
{
    internal delegate object ArgsInvoker<T0>(params object[] args);
}
