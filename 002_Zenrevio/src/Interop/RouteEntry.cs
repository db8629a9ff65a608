/*
 * A packed record of three fixed-length strings, typed fields, integers, flags and a tag.
 */
using System.Runtime.InteropServices;

namespace Interop
{
	/// <summary>
	/// Pack = 1 puts Kind directly after the strings, at offset 96 for single-byte characters.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct RouteEntry
	{
		/// <summary>
		/// Each ByValTStr size includes the terminating null, so Id keeps at most 15 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string Id;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
		public string Region;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string Name;

		public EntryKind Kind;

		public DataDefinitionId DefinitionId;

		public int Value1;

		public int Value2;

		public uint Flags;

		/// <summary>
		/// Tag holds at most 9 characters.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
		public string Tag;
	}
}
