/*
 * Delegate that yields an object's key-value pairs, with both keys and values typed as object.
 */
using System.Collections.Generic;
namespace App.Sequences
{
    internal delegate IEnumerable<KeyValuePair<object, object>> KeyValueSource(object o);
}
