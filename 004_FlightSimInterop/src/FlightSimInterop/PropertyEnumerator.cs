/*
 * Delegate that yields an object's properties as untyped key-value pairs.
 */
using System.Collections.Generic;

namespace FlightSimInterop
{
	internal delegate IEnumerable<KeyValuePair<object, object>> PropertyEnumerator(object o);
}
