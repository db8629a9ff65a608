/*
 * Pairs an Initialize method that receives a FeatureCheck with a Shutdown method.
 */
namespace FlightSimInterop
{
    internal interface IFeatureModule
    {
        void Initialize(FeatureCheck featureCheck);

        void Shutdown();
    }
}
