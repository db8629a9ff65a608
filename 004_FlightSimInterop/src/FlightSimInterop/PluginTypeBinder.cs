/*
 * Resolves serialized type names to types through a cache that the constructor builds around
 * LookupType. The static constructor creates the shared Instance when the class is first used.
 */
#pragma warning disable 1591

namespace FlightSimInterop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;

    internal partial class PluginTypeBinder : SerializationBinder, ITypeResolver
    {
        public PluginTypeBinder()
        {
            _typeCache = new LazyResolver<TypeNamePair<string, string>, Type>(LookupType);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Type GetCachedType(TypeNamePair<string, string> e)
        {
            return _typeCache._GnZjo6C0kwlajORNgZPYre6OBQd(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)] static PluginTypeBinder() { Instance = new PluginTypeBinder(); }
    }
}

#pragma warning restore 1591
