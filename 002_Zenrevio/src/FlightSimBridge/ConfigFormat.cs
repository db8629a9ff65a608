/*
 * Names a configuration format: Json, Xml, or None for no format.
 */
namespace FlightSimBridge
{
    enum ConfigFormat
    {
        Json,
        Xml,
        None
    }
}
