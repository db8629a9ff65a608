/*
 * Four operations numbered implicitly from 0 to 3 in declared order.
 */
namespace AircraftSystems
{
    internal enum MemoryOperation : int
    {
        GetState,
        SetState,
        ReadMemory,
        WriteMemory
    }
}
