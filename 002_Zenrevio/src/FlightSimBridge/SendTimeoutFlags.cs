/*
 * Flag bits named after SendMessageTimeout options; SMTO_NORMAL is 0 and so sets no bit.
 */
using System;

namespace FlightSimBridge
{
    [Flags]
    enum SendTimeoutFlags : uint
    {
        SMTO_NORMAL = 0x0,
        SMTO_BLOCK = 0x1,
        SMTO_ABORTIFHUNG = 0x2,
        SMTO_NOTIMEOUTIFNOTHUNG = 0x8,
    }
}
