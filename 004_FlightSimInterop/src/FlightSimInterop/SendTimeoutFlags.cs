/*
 * Values match the Win32 SendMessageTimeout flags of the same names; SMTO_NORMAL is zero.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum SendTimeoutFlags : uint
    {
        SMTO_ABORTIFHUNG = 2,
        SMTO_BLOCK = 1,
        SMTO_NORMAL = 0,
        SMTO_NOTIMEOUTIFNOTHUNG = 8
    }
}
