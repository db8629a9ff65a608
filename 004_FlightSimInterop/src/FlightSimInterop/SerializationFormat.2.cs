/*
 * Json is zero and so the default value, while None is 2, not zero.
 */
namespace FlightSimInterop
{
    internal enum SerializationFormat
    {
        Json,
        Xml,
        None
    }
}
