/*
 * Kinds of navigation point, with NONE as the zero default.
 */
namespace Aviation.Simulation
{
	internal enum NavaidType
	{
		NONE,
		AIRPORT,
		INTERSECTION,
		VOR,
		NDB,
		USER,
		ATC
	}
}
