/*
 * A serializable 6-byte header made of three 16-bit fields.
 */
using System;
using System.Runtime.InteropServices;

namespace Interop
{
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Size = 6)]
	public struct ModuleHeader
	{
		[FieldOffset(0)]
		public short ID;

		[FieldOffset(2)]
		public short Version;

		[FieldOffset(4)]
		public short Size;
	}
}
