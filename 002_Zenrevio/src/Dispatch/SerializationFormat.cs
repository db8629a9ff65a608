/*
 * Serialization formats. None is 2, so default(SerializationFormat) is Json.
 */
namespace Dispatch
{
    internal enum SerializationFormat
    {
        Json,
        Xml,
        None
    }
}
