/*
 * Public delegate invoked with an object and its serialization StreamingContext.
 */
using System.Runtime.Serialization;

namespace FlightSimInterop
{
	public delegate void SerializationCallback(object o, StreamingContext context);
}
