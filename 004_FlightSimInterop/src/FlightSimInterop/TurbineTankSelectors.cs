/*
 * Packed pair of int fields, each tagged by SimVarInfo with a turbine tank selector name, index 1
 * or 2, and the string Enum.
 */
using System;
using System.Runtime.InteropServices;
namespace FlightSimInterop
{
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	internal struct TurbineTankSelectors
	{
		[SimVarInfo("Turb eng tank selector:1", "Enum")]
		public int TankSelectorOne;
		[SimVarInfo("Turb eng tank selector:2", "Enum")]
		public int TankSelectorTwo;
	}
}
