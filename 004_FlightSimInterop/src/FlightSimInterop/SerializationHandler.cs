/*
 * Callback taking an object and its serialization streaming context.
 */
namespace FlightSimInterop
{
    using System.Runtime.Serialization;

    public delegate void SerializationHandler(object o, StreamingContext context);
}
