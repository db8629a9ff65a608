/*
 * Fixed table marshalled as exactly 27 inline HeaderBlock entries.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop {
  internal struct SurfaceTable {
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 27)]
    public HeaderBlock[] Entries;
  }
}
