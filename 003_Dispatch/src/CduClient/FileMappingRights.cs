/*
 * Flag bits for file-mapping access that combine with bitwise OR, so MapRead|MapWrite is 6.
 */
using System;

namespace CduClient
{
    [Flags]
    internal enum FileMappingRights : uint
    {
        StandardRights = 983040U,
        Query = 1U,
        MapWrite = 2U,
        MapRead = 4U,
        MapExecute = 8U,
        SectionExtendSize = 16U
    }
}
