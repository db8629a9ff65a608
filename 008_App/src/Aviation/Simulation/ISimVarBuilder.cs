/*
 * Builder contract that registers airports, runways, navaids, fixes, waypoints, procedures,
 * approaches, transitions and routes by identifier strings. Each Add call returns the base
 * IConfigBuilder, not this interface. Find looks up a facility by one or two strings and returns a
 * result object instead of a builder.
 */
namespace Aviation.Simulation
{
	internal interface ISimVarBuilder : IConfigBuilder
	{
		IConfigBuilder AddAirport(string identifier);

		IConfigBuilder AddRunway(string identifier);

		IConfigBuilder AddNavaid(string identifier);

		IConfigBuilder AddFix(string identifier);

		IConfigBuilder AddWaypoint(string identifier);

		IConfigBuilder AddProcedure(string first, string second, string third);

		IConfigBuilder AddApproach(string first, string second, string third, string fourth);

		IConfigBuilder AddTransition(string first, string second);

		IFacilityResult Find(string identifier);

		IFacilityResult Find(string first, string second);

		IConfigBuilder AddRoute(string first, string second);

		IConfigBuilder AddRoute(string first, string second, string third);
	}
}
