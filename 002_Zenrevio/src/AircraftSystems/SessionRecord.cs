/*
 * Value record holding an identity, an offset and length range, text labels, state flags, byte
 * attributes and a payload; copying the struct shares the same Payload array.
 */
namespace AircraftSystems
{
	internal struct SessionRecord
	{
		public int Id;
		public int Offset;
		public int Length;
		public byte Kind;
		public string Name;
		public string Title;
		public string Description;
		public bool IsActive;
		public bool IsVisible;
		public byte Level;
		public byte Priority;
		public byte Category;
		public byte[] Payload;
		public byte Alignment;
		public byte Padding;
		public bool IsLocked;
	}
}
