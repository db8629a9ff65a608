/*
 * Flag values for access rights; UpdatedContent (6) contains the ModifyExistingContent bit (2).
 */
using System;

namespace CduClient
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
