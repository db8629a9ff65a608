/*
 * Callback that takes the object involved and its serialization StreamingContext and returns
 * nothing.
 */
using System.Runtime.Serialization;

namespace App.Codec
{
    public delegate void SerializationCallback(object o, StreamingContext context);
}
