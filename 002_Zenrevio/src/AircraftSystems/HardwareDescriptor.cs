/*
 * One-byte-packed layout of 22 bytes: four ushorts, three signed offsets, two single bytes and
 * three ushort dimensions, with field order fixing the binary layout.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct HardwareDescriptor
	{
		public ushort				VendorId;
		public ushort				ProductId;
		public ushort				Revision;
		public ushort				Reserved;
		public short				OffsetX;
		public short				OffsetY;
		public short				OffsetZ;
		public byte 				Channel;
		public byte 				Port;
		public ushort				Width;
		public ushort				Height;
		public ushort				Depth;
	}
}
