/*
 * Json is zero and None is two, so the default value means Json.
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
