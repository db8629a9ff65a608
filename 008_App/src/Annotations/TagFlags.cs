/*
 * Flags enum: DEFAULT is 0, TAGGED is 1 and UNBLOCK is 2.
 */
using System;

namespace Annotations {
    [Flags]
    internal enum TagFlags {
        DEFAULT,
        TAGGED,
        UNBLOCK
    }
}
