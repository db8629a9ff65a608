/*
 * Maps any object to an enumerable of object key-value pairs.
 */
namespace App.Views {
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal delegate IEnumerable<KeyValuePair<object, object>> ItemSelector(object o);
}
