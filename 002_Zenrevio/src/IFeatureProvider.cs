/*
 * Returns the feature module registered for a given runtime Type.
 */
using System;
using AlteLin;

public interface IFeatureProvider
{
    IFeatureModule GetModule(Type moduleType);
}
