/*
 * Explicit layout puts every field at offset zero, so they share storage: writing one field
 * changes what the others read.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Explicit, Pack = 8)]
internal struct ValueUnion
{
	[FieldOffset(0)]
	public uint UnsignedValue;

	[FieldOffset(0)]
	public int IntValue;

	/// <summary>
	/// Same type and offset as IntValue, so both always read the same.
	/// </summary>
	[FieldOffset(0)]
	public int IntRaw;

	[FieldOffset(0)]
	public float FloatValue;

	[FieldOffset(0)]
	public double DoubleValue;

	[FieldOffset(0)]
	public UintPair StructValue;

	[FieldOffset(0)]
	public ArrayPayload ArrayValue;

	[FieldOffset(0)]
	public PatternWaypoint StringValue;

	[FieldOffset(0)]
	public ObjectPayload ObjectValue;

	[FieldOffset(0)]
	public RecordHeader RecordValue;
}
