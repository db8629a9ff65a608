/*
 * Bit flags where DEFAULT sets no bits and TAGGED is the only bit.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum DataRequestFlags
    {
        DEFAULT = 0,
        TAGGED = 1
    }
}
