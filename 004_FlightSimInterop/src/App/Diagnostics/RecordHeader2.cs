/*
 * Pack = 1 makes it eight bytes: a ushort tag, two shorts and two flag bytes.
 */
using System.Runtime.InteropServices;


namespace App.Diagnostics {
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct RecordHeader2 {
public ushort RecordTag;
public short RecordSpan;
public short RecordOffset;
public byte RecordFlagsA;
public byte RecordFlagsB; }}
