/*
 * Parameterless delegate that returns a T.
 */
namespace FlightSimInterop
{
    internal delegate T Producer<T>();
}
