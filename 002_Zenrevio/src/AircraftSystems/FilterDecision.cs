/*
 * Deny is -1, Neutral 0 and Accept 1, so an unset value reads Neutral.
 */
namespace AircraftSystems
{
	internal enum FilterDecision
	{
		Deny = -1,
		Neutral,
		Accept
	}
}
