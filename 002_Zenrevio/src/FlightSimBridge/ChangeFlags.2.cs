/*
 * Combinable bit flags marking an item as changed, tagged or blocked.
 */
namespace FlightSimBridge
{
    using System;

    [Flags]
    enum ChangeFlags
    {
        DEFAULT = 0,
        CHANGED = 1 << 0,
        TAGGED = 1 << 1,
        BLOCK = 1 << 2,
    }
}
