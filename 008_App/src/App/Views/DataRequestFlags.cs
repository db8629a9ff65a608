/*
 * Combinable request flags adding BLOCK to CHANGED and TAGGED, with zero as DEFAULT.
 */
using System;

namespace App.Views
{
    [Flags]
    internal enum DataRequestFlags
    {
        DEFAULT = 0x00000000,
        CHANGED = 0x00000001,
        TAGGED = 0x00000002,
        BLOCK = 0x00000004
    }
}
