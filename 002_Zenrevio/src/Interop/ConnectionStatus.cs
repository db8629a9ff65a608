/*
 * A byte-packed pair of integers, each tagged with a SimVarInfo name and unit string.
 */
using System.Runtime.InteropServices;

namespace Interop
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct ConnectionStatus
	{
		[SimVarInfo("NAV OBS:1", "Degrees")]
		public int NavObs1;

		[SimVarInfo("NAV OBS:2", "Degrees")]
		public int NavObs2;
	}
}
