/*
 * Holds status bytes plus counter, channel, offset and length values; with default alignment
 * OffsetValue marshals at offset 12, and the record totals 28 bytes.
 */
namespace App.Diagnostics {
internal struct ExtendedStateRecord {
public byte ModeByte;
public byte FlagByte;
public byte ResultByte;
public byte ErrorByte;
public int CounterValue;
public byte ChannelIndex;
public int OffsetValue;
public int LengthValue;
public byte ReserveByteA;
public byte ReserveByteB;
public byte ReserveByteC;
public byte ReserveByteD;
public byte ReserveByteE;
public byte ReserveByteF;
public byte ReserveByteG; }}
