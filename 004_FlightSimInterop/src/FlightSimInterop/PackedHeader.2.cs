/*
 * Byte-packed sequential layout of five PackedBlock fields, a ColorRgba, twenty single-byte flags,
 * three int counters and three tail bytes. Pack = 1 inserts no padding, so the ints start directly
 * after the last flag byte and field order fixes every offset.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct PackedHeader
{
	public PackedBlock Block1;

	public PackedBlock Block2;

	public PackedBlock Block3;

	public PackedBlock Block4;

	public PackedBlock Block5;

	public ColorRgba TrailingChunk;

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

	public int CounterA;

	public int CounterB;

	public int CounterC;

	public byte Tail1;

	public byte Tail2;

	public byte Tail3;
}
