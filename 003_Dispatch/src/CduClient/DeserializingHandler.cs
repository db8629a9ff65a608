/*
 * Declares a callback signature taking an object and a serialization StreamingContext.
 */
using System.Runtime.Serialization;

namespace CduClient;

internal delegate void DeserializingHandler(object o, StreamingContext context);
