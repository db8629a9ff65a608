/*
 * Bit flags that can be combined, with DEFAULT at zero meaning no flag set.
 */
using System;

namespace Annotations {
    [Flags]
    internal enum ItemChangeFlags {
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4
    }
}
