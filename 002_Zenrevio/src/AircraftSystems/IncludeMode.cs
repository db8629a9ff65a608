/*
 * Two-way include choice; the default value 0 is Include.
 */
namespace AircraftSystems
{
	public enum IncludeMode
	{
		Include,
		Ignore
	}
}
