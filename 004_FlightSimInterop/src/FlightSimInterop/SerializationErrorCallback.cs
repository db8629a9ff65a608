/*
 * Callback receiving an object, a StreamingContext and an ErrorContextInfo.
 */
using System.Runtime.Serialization;

namespace FlightSimInterop
{
    public delegate void SerializationErrorCallback(object o, StreamingContext context,
        ErrorContextInfo errorContext);
}
