/*
 * A packed version record of three 16-bit numbers and a release-stage byte.
 */
using System.Runtime.InteropServices;

namespace Interop
{
	/// <summary>
	/// Pack = 1 makes the record 2 + 2 + 2 + 1 = 7 bytes with no padding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct VersionInfo
	{
		public ushort VersionMajor;

		public ushort VersionMinor;

		public ushort VersionPatch;

		public byte ReleaseStage;
	}
}
