/*
 * Packed one-field struct whose SimVar attribute pairs its 32-bit int with a variable name and a
 * "Bool" unit string.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct BooleanSimVar
	{
		[SimVar("IS LATITUDE LONGITUDE FREEZE ON", "Bool")]
		public int Value;
	}
}
