/*
 * One packed int receives a Bool simulator variable named by its SimVar attribute, so Pack = 1
 * keeps the struct at four bytes.
 */
using System.Runtime.InteropServices;

namespace Dispatch
{
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi, Pack = 1)]
	internal struct AttitudeFreezeFlag
	{
		[SimVar("IS ATTITUDE FREEZE ON", "Bool")]
		public int AttitudeFreezeOn;
	}
}
