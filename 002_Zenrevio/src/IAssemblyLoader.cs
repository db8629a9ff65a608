/*
 * Loads assemblies from an Assembly object or a path, optionally with a type. It returns
 * AssemblyHandle values and can check or list what is loaded.
 */
using System;
using System.Reflection;

internal interface IAssemblyLoader
{
    AssemblyHandle Load(Assembly assembly);

    AssemblyHandle Load(string path);

    AssemblyHandle LoadWithType(Assembly assembly, Type type);

    AssemblyHandle LoadWithType(string path, Type type);

    bool IsLoaded(string name);

    AssemblyHandle[] GetLoaded();
}
