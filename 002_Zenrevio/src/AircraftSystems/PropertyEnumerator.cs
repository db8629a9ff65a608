/*
 * Delegate that yields an object's properties as key-value pairs of objects.
 */
using System.Collections.Generic;

namespace AircraftSystems
{
	internal delegate IEnumerable<KeyValuePair<object, object>> PropertyEnumerator(object o);
}
