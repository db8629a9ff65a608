/*
 * Unsigned access-right flags; the low bits combine map permissions, and StandardRights covers
 * bits 16 to 19.
 */
using System;

namespace App.Views
{
    [Flags]
    internal enum SectionAccessRights : UInt32
    {
        StandardRights = 0x000F0000,
        Query = 0x00000001,
        MapWrite = 0x00000002,
        MapRead = 0x00000004,
        MapExecute = 0x00000008,
        SectionExtendSize = 0x00000010
    }
}
