/*
 * Maps assembly and type names to a Type, and splits a Type back into those names.
 */
using System;

namespace AircraftSystems
{
    public interface ITypeNameResolver
    {
        Type ResolveTypeName(string assemblyName, string typeName);

        void SplitTypeName(Type type, out string assemblyName, out string typeName);
    }
}
