/*
 * Record pairing an integer Id with a DataPayload, packed with no padding between the two fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Aviation.Simulation {
  [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
  internal struct DataEntry {
    public int Id;

    public DataPayload Payload;
  }
}
