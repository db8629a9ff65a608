/*
 * Delegates that assign a keyed value on an object and enumerate its key/value pairs.
 */
using System.Collections.Generic;

namespace App.Pipeline
{
	internal delegate void KeyValueAssigner(object o, string key, object value);

	internal delegate System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<object, object>> PropertyEnumerator(object o);
}
