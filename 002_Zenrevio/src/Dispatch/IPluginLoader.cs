/*
 * Loads or instantiates ILoggerRepository objects, either from an Assembly or by name, checks
 * whether a name exists, and returns all of them as an array.
 */
using System;
using System.Reflection;

namespace Dispatch
{
    interface IPluginLoader
    {
        ILoggerRepository Load(Assembly assembly);
        ILoggerRepository Load(System.String name);
        ILoggerRepository CreateInstance(Assembly assembly, Type type);
        ILoggerRepository CreateInstance(System.String name, Type type);
        Boolean Exists(System.String name);
        ILoggerRepository[] GetAll();
    }
}
