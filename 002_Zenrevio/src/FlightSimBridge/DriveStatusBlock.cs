/*
 * Fixed 27-byte drive status image; the two 4-byte positions fill bytes 17 to 24 and the ushort
 * state fills 25 to 26.
 */
using System;
using System.Runtime.InteropServices;

namespace FlightSimBridge;

[Serializable]
[StructLayout( LayoutKind.Explicit, Size = 27 )]
public struct DriveStatusBlock
{
  [FieldOffset( 0 )] public StatusHeader head;
  [FieldOffset( 6 )] public PanelButtonState bits;
  [FieldOffset( 17 )] public int ABS_Position;
  [FieldOffset( 21 )] public int Rel_Position;
  [FieldOffset( 25 )] public ushort Slave_State;
}
