/*
 * A flat record laid out byte for byte for native marshaling. Pack = 1 removes all padding, so
 * Size, Flags and Reserved sit at offsets 0, 4 and 8, and Header starts at 12. The double fields
 * may end up unaligned.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ExtendedRecord
{
	public uint Size;

	public uint Flags;

	public uint Reserved;

	public ClearanceFlags Header;

	public NavigationMode Footer;

	public AtcAircraftState Options;

	public int Left;

	public int Top;

	public uint PayloadCount;

	public double Ratio;

	public uint Code;

	public ApproachClearanceState Category;

	public double Minimum;

	public double Maximum;

	public PatternDeparture Alignment;

	public ParkingType Border;

	public ParkingKind Brush;

	public RunwayState Font;

	public int Count;

	public int Index;

	public int Offset;

	public int Length;

	public int Capacity;

	public int Tag;

	public int Version;

	public double Scale;

	public double Angle;

	public double Opacity;

	public int Priority;

	public SurfaceReport Source;

	public ConfirmationState Target;

	public Confirmation Answer;

	public HoldingState Style;

	public int Id;

	public double Weight;

	public double Threshold;

	public double Gain;

	/// <summary>
	/// ByValArray with SizeConst = 1 marshals exactly one inline element. The second attribute
	/// names PayloadCount as its count field and AircraftInfo as its element type.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = UnmanagedType.Struct)]
	[MarshalArray(SizeFieldName = "PayloadCount", ElementType = typeof(AircraftInfo))]
	public object[] Payload;
}
