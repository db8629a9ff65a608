/*
 * Four casing choices; the default value 0 is AsIs.
 */
namespace AircraftSystems
{
	internal enum NameCasing
	{
		AsIs,
		CamelCase,
		LowerCase,
		PascalCase
	}
}
