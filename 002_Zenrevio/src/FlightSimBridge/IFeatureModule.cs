/*
 * Pluggable feature with an init step that takes a predicate filter, a Reset call and a display
 * name.
 */
namespace FlightSimBridge;

public interface IFeatureModule
{
	void init(IPredicateFilter featureCheck);

	void Reset();

	string DisplayName { get; }
}
