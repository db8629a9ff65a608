/*
 * Loads PluginType values from an Assembly or a path, either whole or for one Type, checks
 * availability by name, and lists loaded types.
 */
using System;
using System.Reflection;

namespace FlightSimBridge
{
	internal interface ITypeLoader
	{
		PluginType LoadAssembly(Assembly assembly);

		PluginType LoadAssembly(string path);

		PluginType LoadType(Assembly assembly, Type type);

		PluginType LoadType(string path, Type type);

		bool IsTypeAvailable(string name);

		PluginType[] GetLoadedTypes();
	}
}
