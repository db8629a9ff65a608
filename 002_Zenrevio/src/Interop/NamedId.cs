/*
 * A packed fixed-length name followed by a 32-bit identifier.
 */
using System.Runtime.InteropServices;

namespace Interop
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct NamedId
	{
		/// <summary>
		/// SizeConst 64 includes the terminating null, so at most 63 characters are kept.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
		public string Name;

		public uint Id;
	}
}
