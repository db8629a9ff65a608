/*
 * Callback signature taking an object and its serialization StreamingContext.
 */
using System.Runtime.Serialization;

namespace AircraftSystems
{
    public delegate void SerializingHandler(object o, StreamingContext context);
}
