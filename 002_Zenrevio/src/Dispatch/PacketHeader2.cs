/*
 * Seven byte fields come before an int; default layout aligns Value to offset 8, giving 12 bytes
 * in total.
 */
namespace Dispatch
{
	internal struct PacketHeader2
	{
		public byte Type;

		public byte Subtype;

		public byte Priority;

		public byte Category;

		public byte Index;

		public byte Group;

		public byte Status;

		public int Value;
	}
}
