/*
 * Resolves assembly and type names to a Type, and splits a Type back into those names.
 */
using System;

namespace FlightSimBridge;

public interface ITypeResolver {
  Type ResolveType(string assemblyName, string typeName);

  void SplitTypeName(Type type, out string assemblyName, out string typeName);
}
