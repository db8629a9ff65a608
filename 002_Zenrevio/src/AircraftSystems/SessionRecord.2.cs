/*
 * Mutable record of version numbers, text fields, flags and byte settings. A default instance has
 * zero numbers, false flags, and null strings and Reserved, so readers must allow for null.
 */
namespace AircraftSystems
{
	internal struct SessionRecord
	{
		public int Major;

		public int Minor;

		public int Build;

		public byte Channel;

		public string Title;

		public string Description;

		public string Author;

		public bool IsActive;

		public bool IsHidden;

		public byte Priority;

		public byte Level;

		public byte Category;

		public byte[] Reserved;

		public byte Mode;

		public byte Flags;

		public bool IsLocked;
	}
}
