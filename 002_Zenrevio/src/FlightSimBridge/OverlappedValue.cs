/*
 * Union of value views. Every field starts at offset 0, so writing one field and reading another
 * reinterprets the same bytes. The struct is as large as its largest member.
 */
using System.Runtime.InteropServices;

namespace FlightSimBridge;

[StructLayout(LayoutKind.Explicit, Pack = 8)]
internal struct OverlappedValue
{
	[FieldOffset(0)]
	public uint UnsignedValue;

	[FieldOffset(0)]
	public int SignedValue;

	[FieldOffset(0)]
	public int IntegerValue;

	[FieldOffset(0)]
	public float FloatValue;

	[FieldOffset(0)]
	public double DoubleValue;

	[FieldOffset(0)]
	public UintPairData HandleValue;

	[FieldOffset(0)]
	public SixDofData PairValue;

	[FieldOffset(0)]
	public StructData StructValue;

	[FieldOffset(0)]
	public ByteBlockData BytesValue;

	[FieldOffset(0)]
	public ProcessRecord RawValue;
}
