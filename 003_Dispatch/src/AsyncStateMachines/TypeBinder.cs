namespace AsyncStateMachines
{
    internal partial class TypeBinder : global::System.Runtime.Serialization.SerializationBinder, ITypeNameResolver
    {
        public TypeBinder()
        {
            // ResolveType is the cache's factory, so every cache miss resolves through it.
            resolverCache = new ResolverCache<TypeNamePair<string, string>, global::System.Type>(new global::System.Func<TypeNamePair<string, string>, global::System.Type>(ResolveType));
        }
        private global::System.Type ResolveType(TypeNamePair<string, string> typeNamePair)
        {
            try
            {
                return ((ResolveTypeHandler)Module1.Invoke.Invoke(1604))(this, typeNamePair);
            }
            catch
            {
                // Bare throw rethrows the same exception and keeps its stack trace.
                throw;
            }
        }
        private global::System.Type ResolveTypeInAssembly(string typeName, global::System.Reflection.Assembly assembly)
        {
            try
            {
                return ((ResolveTypeInAssemblyHandler)Module1.Invoke.Invoke(1605))(this, typeName, assembly);
            }
            catch
            {
                throw;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private global::System.Type GetTypeByName(TypeNamePair<string, string> typeNamePair)
        {
            // Lookups go through resolverCache rather than calling ResolveType directly.
            return resolverCache.Get(typeNamePair);
        }
        public override global::System.Type BindToType(string assemblyName, string typeName)
        {
            try
            {
                return ((BindToTypeHandler)Module1.Invoke.Invoke(1606))(this, assemblyName, typeName);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// If an exception occurs, the method leaves by rethrowing, so the out parameters need no
        /// assignment on that path.
        /// </summary>
        public override void BindToName(global::System.Type serializedType, out string assemblyName, out string typeName)
        {
            try
            {
                ((BindToNameHandler)Module1.Invoke.Invoke(1607))(this, serializedType, out assemblyName, out typeName);
            }
            catch
            {
                throw;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TypeBinder()
        {
            // The static constructor runs once, before first use of TypeBinder, so sharedInstance
            // is created a single time.
            sharedInstance = new TypeBinder();
        }
    }
}
