/*
 * Resolves a Type to an IFeatureModule through a single method.
 */
using System;

namespace FlightSimBridge
{
	public interface IServiceLocator
	{
		IFeatureModule ResolveService(Type serviceType);
	}
}
