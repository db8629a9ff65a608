/*
 * Packed to 8 bytes as two ints, each bound by SimVarInfo to a tank-selector variable with suffix
 * :1 or :2.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
internal struct FuelTankSelector
{
	[SimVarInfo("Turb eng tank selector:1", "Enum")]
	public int FirstSelector;

	[SimVarInfo("Turb eng tank selector:2", "Enum")]
	public int SecondSelector;
}
