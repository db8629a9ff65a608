/*
 * Section access flags; StandardRights uses higher bits than the values 1 to 16, so all of them
 * combine without overlap.
 */
using System;

namespace DictionaryViews
{
    [Flags]
    internal enum SectionAccessRights : uint
    {
        StandardRights = 0x000F0000u,
        Query = 1u,
        MapWrite = 2u,
        MapRead = 4u,
        MapExecute = 8u,
        SectionExtendSize = 16u,
    }
}
