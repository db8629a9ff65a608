/*
 * Container kinds are none, object, array or constructor; None is zero.
 */
namespace FlightSimInterop
{
    internal enum JsonContainerType
    {
        None,
        Object,
        Array,
        Constructor
    }
}
