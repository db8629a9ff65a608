/*
 * Two packed 32-bit halves that form one 64-bit value, with the low half first.
 */
using System.Runtime.InteropServices;

namespace Aviation.Simulation
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct DualWord
	{
		public uint Low;

		public uint High;
	}
}
