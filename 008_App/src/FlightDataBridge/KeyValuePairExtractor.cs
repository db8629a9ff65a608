/*
 * Delegate that turns any object into a sequence of untyped key-value pairs.
 */
using System.Collections.Generic;

namespace FlightDataBridge {
    internal delegate IEnumerable<KeyValuePair<object, object>> KeyValuePairExtractor(object o);
}
