using System.Collections.Generic;
namespace App.Diagnostics
{
    /// <summary>
    /// Yields key/value pairs that describe the given object.
    /// </summary>
    internal delegate IEnumerable<KeyValuePair<object, object>> PropertyEnumerator(object o);
}
