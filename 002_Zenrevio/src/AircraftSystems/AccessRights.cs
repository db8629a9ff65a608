/*
 * Section access-right bits that combine by OR; StandardRights equals 0xF0000, clear of the five
 * low bits.
 */
using System;

namespace AircraftSystems
{
    [Flags]
    internal enum AccessRights : uint
    {
        StandardRights = 983040u,
        Query = 1u,
        MapWrite = 2u,
        MapRead = 4u,
        MapExecute = 8u,
        SectionExtendSize = 16u
    }
}
