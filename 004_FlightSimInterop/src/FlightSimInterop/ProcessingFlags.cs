/*
 * Combinable bit flags with DEFAULT 0; TAGGED here is 1 while ChangeFlags.TAGGED is 2, so values
 * must not be cast between them.
 */
using System;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169

    [Flags]
    internal enum ProcessingFlags
    {
        /// <summary>
        /// default
        /// </summary>
        DEFAULT = 0,
        TAGGED = 1,
        UNBLOCK = 2
    }
#pragma warning restore 169

#pragma warning restore 649

}
