/*
 * Maps assembly and type names to Type objects and back for serializers, serving both the
 * SerializationBinder base and ISerializationBinder through one class. A static constructor stores
 * a shared instance, and each instance keeps a cache keyed by name pairs. The binding and
 * resolving methods fetch a delegate from Module1 by numeric id, cast it and invoke it with this
 * instance.
 */
using System;
namespace App.Serialization
{
    using System.Runtime.Serialization;
    using System.Reflection;
    using System;
    using System.Runtime.CompilerServices;

    partial class KnownTypeBinder : SerializationBinder,ISerializationBinder
    {
        /// <summary>
        /// The static constructor runs once, before first use of the class, and stores the shared
        /// Instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static KnownTypeBinder() => Instance = new KnownTypeBinder();

        public KnownTypeBinder()
        {
            // ResolveTypeName is passed to the cache, keyed by assembly and type name pairs.
            typeCache = new TypeResolverCache<TypeNamePair<string, string>, Type>(ResolveTypeName);
        }

        private Type ResolveTypeName(TypeNamePair<string, string> typeNameKey)
        {
            try
            {
                // The fetched object is cast to TypeResolver; a wrong delegate type fails with
                // InvalidCastException.
                return ((TypeResolver)(object)Module1.Invoke.Invoke(1248)).Invoke(this, typeNameKey);
            }
            catch
            {
                // The bare throw rethrows unchanged, keeping the original exception and its stack
                // trace.
                throw;
            }
        }

        private Type ResolveGenericType(string typeName, Assembly assembly)
        {
            try
            {
                return ((AssemblyTypeResolver)(object)Module1.Invoke.Invoke(1249)).Invoke(this, typeName, assembly);
            }
            catch
            {
                throw;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Type GetCachedType(TypeNamePair<string, string> typeNameKey) => typeCache.Get(typeNameKey);

        public override Type BindToType(string assemblyName, string typeName)
        {
            try
            {
                return ((BindToTypeHandler)(object)Module1.Invoke.Invoke(1250)).Invoke(this, assemblyName, typeName);
            }
            catch
            {
                throw;
            }
        }

        public override void BindToName(Type serializedType, out string assemblyName, out string typeName)
        {
            try
            {
                ((BindToNameHandler)(object)Module1.Invoke.Invoke(1251)).Invoke(this, serializedType, out assemblyName, out typeName);
            }
            catch
            {
                throw;
            }
        }
    }
}
