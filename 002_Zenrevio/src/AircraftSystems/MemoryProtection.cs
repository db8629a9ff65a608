/*
 * Memory protection flags, each a distinct bit, so modifiers combine by OR, e.g. ReadWrite | Guard
 * = 260.
 */
namespace AircraftSystems {
    [System.Flags]
    internal enum MemoryProtection : uint {
        NoAccess = 1u,
        Readonly = 2u,
        ReadWrite = 4u,
        WriteCopy = 8u,
        Execute = 16u,
        ExecuteRead = 32u,
        ExecuteReadWrite = 64u,
        ExecuteWriteCopy = 128u,
        Guard = 256u,
        NoCache = 512u,
        WriteCombine = 1024u,
    }
}
