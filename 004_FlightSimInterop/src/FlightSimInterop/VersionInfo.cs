/*
 * Packed version triple of unsigned major, minor and patch numbers.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop {
  [StructLayout(LayoutKind.Sequential, Pack = 1)]
  internal struct VersionInfo {
    public uint Major;
    public uint Minor;
    public uint Patch;
  }
}
