/*
 * Bit flags for messages. DEFAULT means no flag is set, and TAGGED with UNBLOCK combines to 3.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum MessageFlags
    {
        DEFAULT = 0,
        TAGGED = 1,
        UNBLOCK = 2
    }
}
