/*
 * Delegate that maps one object to a sequence of object key/value pairs.
 */
using System.Collections.Generic;

namespace Dispatch
{
    internal delegate IEnumerable<KeyValuePair<object, object>> ObjectPairsSelector(object o);
}
