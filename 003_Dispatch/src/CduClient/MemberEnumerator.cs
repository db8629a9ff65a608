/*
 * Declares a function that yields object key-value pairs for a given object.
 */
using System.Collections.Generic;

namespace CduClient;

internal delegate IEnumerable<KeyValuePair<object, object>> MemberEnumerator(object o);
