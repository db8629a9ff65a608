/*
 * Serialization format choice; None is 2, so default(SerializationFormat) is Json.
 */
namespace DictionaryViews
{
    internal enum SerializationFormat
    {
        Json = 0,
        Xml = 1,
        None = 2,
    }
}
