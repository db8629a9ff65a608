/*
 * Contract for loading modules and resolving types; each operation is offered both by Assembly
 * object and by assembly name, and results come back as ModuleEvent values.
 */
using System;
using System.Reflection;

namespace AircraftSystems
{
    internal interface IAssemblyTypeLoader
    {
        ModuleEvent LoadModule(Assembly assembly);

        ModuleEvent LoadModule(string assemblyName);

        ModuleEvent ResolveType(Assembly assembly, Type targetType);

        ModuleEvent ResolveType(string assemblyName, Type targetType);

        bool IsAvailable(string assemblyName);

        ModuleEvent[] GetLoadedModules();
    }
}
