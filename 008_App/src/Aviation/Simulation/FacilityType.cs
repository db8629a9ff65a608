using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace Aviation.Simulation
{
	/// <summary>
	/// COUNT follows the real facility kinds, and its value (4) equals how many kinds precede it.
	/// </summary>
	internal enum FacilityType
	{
		AIRPORT,
		WAYPOINT,
		/// <summary>
		/// NDBs sind Non-Directional Beacons.
		/// </summary>
		NDB,
		VOR,
		COUNT,
	}
}
