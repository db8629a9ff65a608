/*
 * Packed 12-byte version triple of unsigned 32-bit major, minor and build numbers.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct VersionInfo
	{
		public uint							Major;
		public uint							Minor;
		public uint							Build;
	}
}
