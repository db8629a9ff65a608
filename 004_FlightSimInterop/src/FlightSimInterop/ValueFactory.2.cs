/*
 * Generic delegate that takes no arguments and returns a value of type T.
 */
namespace FlightSimInterop
{
    internal delegate T ValueFactory<T>();
}
