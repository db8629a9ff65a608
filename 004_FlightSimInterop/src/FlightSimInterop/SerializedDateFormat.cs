/*
 * Public date output choice: None is zero, followed by DateTime and DateTimeOffset.
 */
namespace FlightSimInterop
{
    public enum SerializedDateFormat
    {
        None,
        DateTime,
        DateTimeOffset
    }
}
