/*
 * Delegate that yields an object's contents as a sequence of key/value pairs.
 */
using System.Collections.Generic;

namespace Annotations 
    {
    internal delegate IEnumerable<KeyValuePair<object, object>> ObjectPropertyEnumerator(object o);
    }
