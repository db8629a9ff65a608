/*
 * One-field packed struct bound to a simulator boolean variable whose value is held as an int.
 */
using System.Runtime.InteropServices;

namespace AircraftSystems
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct SimVariable
	{
		[SimVar("IS LATITUDE LONGITUDE FREEZE ON", "Bool")]
		public int					Value;
	}
}
