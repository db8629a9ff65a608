/*
 * Lists state get/set and memory read/write operations, numbered 0 to 3.
 */
namespace FlightSimInterop
{
    internal enum MemoryOperation
    {
        GetState = 0,
        SetState,
        ReadMemory,
        WriteMemory
    }
}
