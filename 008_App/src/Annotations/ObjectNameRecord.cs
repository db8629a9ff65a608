/*
 * Packed record of two 48-character inline text codes followed by six uint codes, in declaration
 * order with no padding. Reordering the fields changes the layout.
 */
using System.Runtime.InteropServices;

namespace Annotations
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ObjectNameRecord
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
		public string FirstCode;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
		public string SecondCode;

		public uint ThirdCode;

		public uint FourthCode;

		public uint FifthCode;

		public uint SixthCode;

		public uint SeventhCode;

		public uint EighthCode;
	}
}
