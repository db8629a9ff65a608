/*
 * Declares a handler signature that takes an object and the StreamingContext of a serialization
 * pass.
 */
using System.Runtime.Serialization;

namespace Dispatch
{
    public delegate void SerializationCallback(object o, StreamingContext context);
}
