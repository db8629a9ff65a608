/*
 * Update policy choice; the default value 0 is Always, and OnChanged is 1.
 */
namespace AircraftSystems
{
	internal enum UpdatePolicy
	{
		Always,
		OnChanged
	}
}
