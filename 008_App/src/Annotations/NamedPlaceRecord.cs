/*
 * Packed record of a 64-character inline name followed by a uint identifier, with no padding
 * between them.
 */
using System.Runtime.InteropServices;

namespace Annotations
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct NamedPlaceRecord
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string Name;

		public uint Identifier;
	}
}
