/*
 * Maps between a Type and its assembly name and type name strings, in both directions.
 */
using System;

namespace Annotations {
    internal interface ITypeResolver {
        Type ResolveType(string assemblyName, string typeName);
        void SplitTypeName(Type type, out string assemblyName, out string typeName);
    }
}
