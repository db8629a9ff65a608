/*
 * Packed 12-byte version triple of unsigned major, minor and build numbers.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct RevisionInfo
{
	public uint Major;

	public uint Minor;

	public uint Build;
}
