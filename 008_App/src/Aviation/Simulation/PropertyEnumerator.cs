/*
 * Delegate that yields an object's key/value pairs, with both key and value typed as object.
 */
using System.Collections.Generic;

namespace Aviation.Simulation
{
    internal delegate IEnumerable<KeyValuePair<object, object>> PropertyEnumerator(object o);
}
