/*
 * Serialization binder that resolves a Type from a pair of strings through a cache. The
 * constructor gives the cache ResolveType for producing entries, and GetTypeByName hands every
 * lookup to that cache. The static constructor creates the shared Instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Aviation.Simulation
{
    internal partial class TypeResolverBinder : SerializationBinder, ITypeNameBinder
    {
        private CachedTypeMap<StringPair<string, string>, Type> _typeCache;

        public TypeResolverBinder()
        {
            _typeCache = new CachedTypeMap<StringPair<string, string>, Type>(new Func<StringPair<string, string>, Type>(ResolveType));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Type GetTypeByName(StringPair<string, string> e)
        {
            return this._typeCache.Get(e);
        }

        /// <summary>
        /// Runs once per application domain, before the class is first used, so Instance is set
        /// before any caller can read it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static TypeResolverBinder()
        {
            Instance = new TypeResolverBinder();
        }
    }
}
