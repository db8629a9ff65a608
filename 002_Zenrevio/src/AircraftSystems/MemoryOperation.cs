/*
 * Four operations numbered 0 to 3: getting and setting state, then reading and writing memory.
 */
namespace AircraftSystems
{
    internal enum MemoryOperation
    {
        GetState,
        SetState,
        ReadMemory,
        WriteMemory
    }
}
