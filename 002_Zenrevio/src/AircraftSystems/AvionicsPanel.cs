/*
 * Names two panel kinds; EFIS takes the implicit value 13, following MCP_PRO.
 */
namespace AircraftSystems
{
	internal enum AvionicsPanel
	{
		MCP_PRO = 12,
		EFIS
	}
}
