/*
 * Reads and writes unsigned values of Pololu Jrk parameters.
 */
using Pololu.Jrk;

namespace AircraftSystems
{
	internal interface IJrkParameterAccess
	{
		void SetValue(jrkParameter p0, uint p1);

		uint GetValue(jrkParameter p0);
	}
}
