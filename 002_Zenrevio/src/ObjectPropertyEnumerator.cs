/*
 * Delegate shape yielding an object's contents as untyped key-value pairs.
 */
using System.Collections.Generic;

delegate IEnumerable<KeyValuePair<object, object>> ObjectPropertyEnumerator(object o);
