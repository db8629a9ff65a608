/*
 * Exposes one read-only Value typed as object, so callers must cast it.
 */
namespace FlightSimBridge
{
    internal interface IValueHolder
    {
        object Value { get; }
    }
}
