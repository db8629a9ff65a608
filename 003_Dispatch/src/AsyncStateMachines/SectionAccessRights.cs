namespace AsyncStateMachines
{
    [System.Flags]
    internal enum SectionAccessRights : uint
    {
        /// <summary>
        /// StandardRights sits in bits disjoint from the specific rights (0x1 to 0x10), so they
        /// combine without overlap.
        /// </summary>
        StandardRights = 0xF0000u,
        Query = 1u,
        MapWrite = 2u,
        MapRead = 4u,
        MapExecute = 8u,
        SectionExtendSize = 0x10u
    }
}
