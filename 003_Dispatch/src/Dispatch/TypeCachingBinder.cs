/*
 * Resolves types through a concurrent cache keyed by string pairs and exposes one shared instance,
 * which the static constructor creates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Dispatch
{
    internal partial class TypeCachingBinder : SerializationBinder, ITypeResolver
    {
        public TypeCachingBinder()
        {
            // LookupType is passed to the cache as the function that turns a key pair into a Type.
            _typeCache = new ConcurrentTypeCache<KeyPair<string, string>, Type>(new Func<KeyPair<string, string>, Type>(LookupType));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Type GetCachedType(KeyPair<string, string> typeName)
        {
            return _typeCache.Get(typeName);
        }

        /// <summary>
        /// Runs once, before the first access to any static member, so Instance is set before
        /// anyone can read it.
        /// </summary>
        static TypeCachingBinder()
        {
            Instance = new TypeCachingBinder();
        }
    }
}
