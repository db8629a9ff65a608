/*
 * Flag set of access rights; UpdatedContent (6) holds the ModifyExistingContent bit (2) plus bit
 * 4, which has no name of its own.
 */
using System;

namespace FlightSimBridge
{

    [Flags]
    enum ContentAccess
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6
    }
}
