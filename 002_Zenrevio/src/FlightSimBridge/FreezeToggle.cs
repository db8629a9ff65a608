/*
 * One packed 32-bit integer field tagged with a simulator variable and Bool unit.
 */
namespace FlightSimBridge;

using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FreezeToggle
{
  [DataDescription("IS LATITUDE LONGITUDE FREEZE ON", "Bool")]
  public int Value;
}
