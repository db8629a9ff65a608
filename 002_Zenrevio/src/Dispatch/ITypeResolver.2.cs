/*
 * Two-way mapping between a Type and its assembly name and type name strings.
 */
using System;

namespace Dispatch
{
    public interface ITypeResolver
    {
        Type ResolveType(String assemblyName, String typeName);
        void ResolveName(Type type, out String assemblyName, out String typeName);
    }
}
