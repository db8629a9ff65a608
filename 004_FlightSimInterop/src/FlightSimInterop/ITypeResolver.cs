/*
 * Resolves names, assemblies or generic pairings to ILoggerHierarchy objects, and can check a name
 * or list all results.
 */
using System;
using System.Reflection;

namespace FlightSimInterop {
  internal interface ITypeResolver {
    ILoggerHierarchy ResolveType(Assembly assembly);
    ILoggerHierarchy ResolveType(string name);
    ILoggerHierarchy ResolveGenericType(Assembly assembly, Type type);
    ILoggerHierarchy ResolveGenericType(string name, Type type);
    bool IsKnownType(string name);
    ILoggerHierarchy[] GetAllTypes();
  }
}
