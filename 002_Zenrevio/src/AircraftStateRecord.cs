/*
 * A byte-packed record of five TokenBuffer fields, a PacketHeader, twenty-three single-byte flags
 * and three integers. Fields are laid out in declaration order with no padding, so the memory
 * image follows the field list exactly.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
unsafe struct AircraftStateRecord
{
    public TokenBuffer Anchor;
    public TokenBuffer Origin;
    public TokenBuffer Extent;
    public TokenBuffer Offset;
    public TokenBuffer Scale;
    public PacketHeader Rotation;
    public byte Flag01;
    public byte Flag02;
    public byte Flag03;
    public byte Flag04;
    public byte Flag05;
    public byte Flag06;
    public byte Flag07;
    public byte Flag08;
    public byte Flag09;
    public byte Flag10;
    public byte Flag11;
    public byte Flag12;
    public byte Flag13;
    public byte Flag14;
    public byte Flag15;
    public byte Flag16;
    public byte Flag17;
    public byte Flag18;
    public byte Flag19;
    public byte Flag20;
    /// <summary>
    /// Pack = 1 places these three ints straight after Flag20, with no alignment padding before
    /// them.
    /// </summary>
    public int Sequence1;
    public int Sequence2;
    public int Sequence3;
    public byte Flag21;
    public byte Flag22;
    public byte Flag23;
}
