/*
 * Kinds of serialized value, numbered from None = 0 in declaration order.
 */
namespace FlightSimBridge;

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
