/*
 * Include is 0, so HasFlag(Include) is always true; IgnoreAndPopulate (3) equals Ignore |
 * Populate.
 */
using System;

namespace Annotations {
    [Flags]
    internal enum DefaultValueMode {
        Include,
        Ignore,
        Populate,
        IgnoreAndPopulate,
    }
}
