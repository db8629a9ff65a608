/*
 * Exposes a held array as an untyped System.Array through one read-only property.
 */
namespace FlightSimInterop
{
    internal interface IArrayHolder
    {
        System.Array Values { get; }
    }
}
