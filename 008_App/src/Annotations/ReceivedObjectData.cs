/*
 * Packed record of a header, two uint counters, an int result code, and nested parking,
 * orientation, time, model and detail values. They are laid out in declaration order with no
 * padding.
 */
namespace Annotations
{
	[global::System.Runtime.InteropServices.StructLayout(
		global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct ReceivedObjectData
	{
		public SurfaceType Header;

		public uint EntryCount;

		public uint EntryIndex;

		public int ResultCode;

		public ParkingType Parking;

		public Attitude Orientation;

		public uint Timestamp;

		public TimeRecord Time;

		public ModelRecord Model;

		public SurfaceType2 Details;
	}
}
