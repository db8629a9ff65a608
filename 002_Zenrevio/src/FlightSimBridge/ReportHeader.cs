/*
 * Packed 8-byte report header with no padding: 1 + 1 + 2 + 2 + 1 + 1 bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ReportHeader {

  public byte ReportType;

  public byte Channel;

  public ushort Length;

  public ushort Offset;

  public byte Priority;

  public byte Retries;
}
