/*
 * Memory commands numbered 0 to 3 from GetState in declared order.
 */
namespace FlightSimInterop
{
    internal enum MemoryCommand
    {
        GetState = 0,
        SetState,
        ReadMemory,
        WriteMemory
    }
}
