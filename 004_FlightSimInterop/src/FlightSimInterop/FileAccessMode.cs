/*
 * Flag set in which UpdatedContent, 0x06, carries ModifyExistingContent's 0x02 bit plus 0x04, but
 * not Read.
 */
namespace FlightSimInterop
{
    using System;

    [Flags]
    internal enum FileAccessMode
    {
        None                  = 0,
        Read                  = 1,
        ModifyExistingContent = 2,
        UpdatedContent        = 0x06
    }
}
