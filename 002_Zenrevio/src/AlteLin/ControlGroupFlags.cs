/*
 * Flags enum with one bit, MASTER as 1; any new member needs a distinct bit.
 */
using System;

namespace AlteLin
{
    [Flags]
    enum ControlGroupFlags
    {
        MASTER = 1
    }
}
