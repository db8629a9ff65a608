/*
 * Delegate for a callback that takes an object and a StreamingContext.
 */
using System.Runtime.Serialization;

namespace App.Pipeline
{
	internal delegate void SerializationCallback(object o, StreamingContext context);
}
