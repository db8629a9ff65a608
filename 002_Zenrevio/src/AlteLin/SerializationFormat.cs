/*
 * Serialization formats with fixed values: JSON 0, XML 1 and none 2.
 */
namespace AlteLin
{
    enum SerializationFormat
    {
        Json = 0,

        Xml = 1,

        None = 2
    }
}
