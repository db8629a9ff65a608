/*
 * Plain record of counts, text, flags and a payload, with no marshaling attributes.
 */
namespace Dispatch
{
	internal struct RecordInfo
	{
		public int Sequence;

		public int Count;

		public int Timestamp;

		public byte Level;

		public string Title;

		public string Author;

		public string Comment;

		public bool IsLocked;

		public bool IsHidden;

		public byte Rank;

		public byte Priority;

		public byte Severity;

		/// <summary>
		/// Payload is an array reference, so copies of this struct share the same Payload bytes.
		/// </summary>
		public byte[] Payload;

		public byte Tag;

		public byte Channel;

		public bool IsEnabled;
	}
}
