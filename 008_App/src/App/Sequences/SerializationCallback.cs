/*
 * Delegate invoked with an object and its StreamingContext during serialization.
 */
using System.Runtime.Serialization;
namespace App.Sequences
{
    internal delegate void SerializationCallback(object o, StreamingContext context);
}
