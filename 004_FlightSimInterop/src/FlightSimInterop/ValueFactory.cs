/*
 * Parameterless generic delegate that returns a T, for producing a value on demand.
 */
namespace FlightSimInterop
{
    internal delegate T ValueFactory<T>();
}
