/*
 * Callback given the object, its streaming context and an error-context object.
 */
using System.Runtime.Serialization;

namespace AlteLin
{
    public delegate void SerializationErrorHandler(object o, StreamingContext context, _3UI54EIIb060CdSj7cwwEWMbX4u errorContext);
}
