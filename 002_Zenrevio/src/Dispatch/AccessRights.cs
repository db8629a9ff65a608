/*
 * Bit-flag access levels; UpdatedContent (6) sets ModifyExistingContent's bit 2 plus an unnamed
 * bit 4.
 */
using System;

namespace Dispatch
{
    [Flags]
    internal enum AccessRights
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6
    }
}
