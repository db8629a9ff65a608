/*
 * Flag set where TAGGED is bit 1 and DEFAULT (0) sets no flag.
 */
using System;

namespace FlightSimBridge
{

    [Flags]
    public enum TagMode
    {
        DEFAULT = 0,
        TAGGED = 1
    }
}
