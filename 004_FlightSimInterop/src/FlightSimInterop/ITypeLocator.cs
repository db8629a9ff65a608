/*
 * Finds TypeEntry results by Assembly or by assembly name, optionally for one Type;
 * IsAssemblyLoaded checks a name, and GetAllTypes returns an array.
 */
#pragma warning disable CS1591

namespace FlightSimInterop
{
    using System;
    using System.Reflection;

    internal interface ITypeLocator
    {
        TypeEntry LocateTypes(Assembly assembly);
        TypeEntry LocateTypes(string assemblyName);
        TypeEntry LocateTypeIn(Assembly assembly, Type type);
        TypeEntry LocateTypeIn(string assemblyName, Type type);
        bool IsAssemblyLoaded(string assemblyName);
        TypeEntry[] GetAllTypes();
    }
}
