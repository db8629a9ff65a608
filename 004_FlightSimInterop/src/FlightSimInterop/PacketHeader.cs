/*
 * Three single header bytes followed by a payload marshalled as exactly eight bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop {
  internal struct PacketHeader {
    public byte FirstByte;
    public byte SecondByte;
    public byte ThirdByte;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
    public byte[] Payload;
  }
}
