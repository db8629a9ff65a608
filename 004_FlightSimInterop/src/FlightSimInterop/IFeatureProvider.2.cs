/*
 * Looks up a feature module by its Type and returns it as an IFeatureModule.
 */
using System;
using System.Runtime.CompilerServices;
namespace FlightSimInterop
{
	internal interface IFeatureProvider
	{
		IFeatureModule GetModule(Type type);
	}
}
