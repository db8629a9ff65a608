/*
 * Fixed-layout record of two 48-character inline strings followed by six uints, packed with no
 * padding between fields.
 */
using System.Runtime.InteropServices;
namespace App.Sequences;
[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct ModuleInfoRecord
{
	/// <summary>
	/// ByValTStr keeps at most 47 characters plus a terminator; longer strings are cut.
	/// </summary>
	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
	public string DisplayName;

	[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
	public string ModuleName;

	public uint Version;

	public uint MajorVersion;

	public uint MinorVersion;

	public uint BuildNumber;

	public uint Flags;

	public uint Reserved;
}
