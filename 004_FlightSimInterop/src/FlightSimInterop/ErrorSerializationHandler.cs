/*
 * Callback taking an object, its streaming context and an error context.
 */
namespace FlightSimInterop
{
    using System.Runtime.Serialization;

    public delegate void ErrorSerializationHandler(object o, StreamingContext context, ErrorContext errorContext);
}
