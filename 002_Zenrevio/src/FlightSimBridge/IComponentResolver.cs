/*
 * Maps a requested Type to a ComponentBinding through one method.
 */
using System;

namespace FlightSimBridge
{
	public interface IComponentResolver
	{
		ComponentBinding ResolveComponent(Type componentType);
	}
}
