/*
 * Three unsigned 32-bit words, packed into twelve contiguous bytes.
 */
using System.Runtime.InteropServices;

namespace FlightSimInterop;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct UIntTriple
{
	public uint FirstWord;

	public uint SecondWord;

	public uint ThirdWord;
}
