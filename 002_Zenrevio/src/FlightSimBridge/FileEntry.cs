/*
 * Plain struct of file attributes: byte flags plus an int size and two int times, laid out in
 * declared field order.
 */
namespace FlightSimBridge
{
	internal struct FileEntry
	{
		public byte IsDirectory;

		public byte IsHidden;

		public byte IsReadOnly;

		public byte IsSystem;

		public int Size;

		public byte IsNormal;

		public int CreatedTime;

		public int ModifiedTime;

		public byte IsArchived;

		public byte IsEncrypted;

		public byte IsTemporary;

		public byte IsSparse;

		public byte IsReparse;

		public byte IsOffline;

		public byte IsNotIndexed;
	}
}
