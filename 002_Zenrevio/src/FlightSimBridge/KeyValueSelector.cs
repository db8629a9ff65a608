/*
 * Maps one object to an enumerable sequence of object key/value pairs.
 */
namespace FlightSimBridge;

using System.Collections.Generic;

internal delegate IEnumerable<KeyValuePair<object, object>> KeyValueSelector(object o);
