/*
 * Two counts followed by six offsets and six codes, marshaled as fixed inline arrays.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
	internal struct TableHeader
	{
		public int RowCount;

		public int ColumnCount;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public int[] Offsets;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
		public byte[] Codes;
	}
}
