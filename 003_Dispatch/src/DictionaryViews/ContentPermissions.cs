/*
 * Flags: UpdatedContent is 6, so it holds ModifyExistingContent (2) plus bit 4.
 */
using System;

namespace DictionaryViews
{
    [Flags]
    internal enum ContentPermissions
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }
}
