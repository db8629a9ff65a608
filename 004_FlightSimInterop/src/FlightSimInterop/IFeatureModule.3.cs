/*
 * Module contract with an init step that takes a FeatureCheck and a separate Activate call.
 */
namespace FlightSimInterop
{
	internal interface IFeatureModule
	{
		void @init(FeatureCheck featureCheck);
		void Activate();
	}
}
