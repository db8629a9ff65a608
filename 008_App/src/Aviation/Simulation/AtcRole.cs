/*
 * Roles an air traffic control station can take, with NONE as the default value 0.
 */
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	internal enum AtcRole
	{
		NONE,
		ATIS,
		CLEARANCEDELIVERY,
		GROUND,
		TOWER,
		CENTER,
		APPROACH,
		DEPARTURE,
		FSS,
		CTAF,
		ASOS,
	}
}
