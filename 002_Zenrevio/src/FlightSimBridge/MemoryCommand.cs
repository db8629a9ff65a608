/*
 * Four memory commands with explicit codes numbered from 0x0000 to 0x0003.
 */
namespace FlightSimBridge;

internal enum MemoryCommand
{
  GetState = 0x0000,
  SetState = 0x0001,
  ReadMemory = 0x0002,
  WriteMemory = 0x0003
}
