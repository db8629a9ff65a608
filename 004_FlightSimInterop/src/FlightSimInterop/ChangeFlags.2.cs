/*
 * Combinable bit flags: OR them together to set several, and DEFAULT, being zero, means no bit
 * set.
 */
using System;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    [Flags]
    internal enum ChangeFlags
    {
        /// <summary>
        /// default
        /// </summary>
        DEFAULT = 0,
        CHANGED = 1,
        TAGGED = 2,
        BLOCK = 4,
    }
#pragma warning restore 169

#pragma warning restore 649

}
