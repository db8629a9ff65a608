/*
 * Kinds of serialization, None at 0 as the default and Linq last at 8.
 */
namespace FlightSimInterop
{
    internal enum SerializationKind
    {
        None,
        Object,
        Array,
        Primitive,
        String,
        Dictionary,
        Dynamic,
        Serializable,
        Linq
    }
}
