/*
 * Looks up a feature module by its Type and returns it as an IFeatureModule.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System;

    internal interface IFeatureProvider
    {
        IFeatureModule GetFeature(Type featureType);
    }
}
