/*
 * Module contract with a lower-case init that takes an IConnectionFilter and a Start method that
 * takes no arguments.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    internal interface IFeatureModule
    {
        void init(IConnectionFilter featureCheck);

        void Start();
    }
}
