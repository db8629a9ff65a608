internal partial class ResolvingSerializationBinder : System.Runtime.Serialization.SerializationBinder, ITypeNameBinder
{
    /// <summary>
    /// The constructor hands ResolveType to the TypeLookupCache as the function that produces a
    /// Type for a key; GetCachedType then reads types from that cache by assembly-and-type-name
    /// pair.
    /// </summary>
    public ResolvingSerializationBinder() => typeCache = new TypeLookupCache<Pair<string, string>, System.Type>(ResolveType);

    /// <summary>
    /// ResolveType fetches a PairTypeResolver delegate from Module1.Invoke by number and calls it
    /// with this instance and the key.
    /// </summary>
    private System.Type ResolveType(Pair<string, string> key) => ((PairTypeResolver)Module1.Invoke.Invoke(9612))(this, key);

    private System.Type GetTypeFromAssembly(string typeName, System.Reflection.Assembly assembly) => ((AssemblyTypeResolver)Module1.Invoke.Invoke(9613))(this, typeName, assembly);

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private System.Type GetCachedType(Pair<string, string> key) => typeCache.Get(key);

    /// <summary>
    /// BindToType and BindToName both pass their arguments, together with this instance, to
    /// delegates fetched from Module1.Invoke.
    /// </summary>
    public override System.Type BindToType(string assemblyName, string typeName) => ((NameTypeResolver)Module1.Invoke.Invoke(9614))(this, assemblyName, typeName);

    public override void BindToName(System.Type serializedType, out string assemblyName, out string typeName)
    {
        ((TypeToNameSplitter)Module1.Invoke.Invoke(9615))(this, serializedType, out assemblyName, out typeName);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ResolvingSerializationBinder()
    {
        // The static constructor creates the shared Instance before any static member of the class
        // is first used.
        Instance = new ResolvingSerializationBinder();
    }
}
