/*
 * Callback for serialization errors, given the object, a StreamingContext and an ErrorContext.
 */
using System.Runtime.Serialization;

namespace FlightSimBridge
{
    public delegate void SerializationErrorDelegate(object o, StreamingContext context, ErrorContext errorContext);
}
