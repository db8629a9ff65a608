/*
 * Callback signature taking an object and its StreamingContext, returning nothing.
 */
using System.Runtime.Serialization;

namespace FlightSimBridge
{
    public delegate void ObjectCallback(object o, StreamingContext context);
}
