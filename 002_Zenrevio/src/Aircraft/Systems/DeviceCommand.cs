/*
 * Int-backed command codes 0 to 3: get or set state, read or write memory.
 */
namespace Aircraft_Systems
{
    internal enum DeviceCommand : int
    {
        GetState,
        SetState,
        ReadMemory,
        WriteMemory
    }
}
