/*
 * Nine serialization kinds numbered 0 to 8, with None as zero.
 */
namespace Dispatch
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
