/*
 * Resolve maps a requested Type to an IPlugin instance.
 */
using System;

namespace AircraftSystems
{
	public interface IPluginResolver
	{																			IPlugin
	Resolve(
			Type pluginType);											}
}
