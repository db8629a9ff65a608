/*
 * Declares internal contracts, enums and delegates shared across the program, plus a serialization
 * binder. The binder keeps one static instance and, per instance, a TypeResolutionCache keyed by a
 * pair of strings that is built around ResolveTypeFromKey and read through GetCachedType. Each
 * public binding method and resolver fetches a handler from Module1.Invoke by an integer key,
 * casts it to the matching delegate type, and calls it with the binder plus its own arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

internal interface ICompletable
{
    bool IsComplete();
}

internal interface IStructuralItem
{
    int ComputeHash(IEqualityComparer comparer);

    int ItemCount { get; }

    string ToDisplayString();
}

/// <summary>
/// Because T1 must be a struct, GetValue returns the enumerator by value, so each call gives an
/// independent copy and advancing one copy does not move another.
/// </summary>
internal interface IEnumeratorSource<out T0, T1>
    where T1 : struct, IStepEnumerator<T0>
{
    T1 GetValue();
}

/// <summary>
/// Values follow the ZIP "version needed to extract" field. Deflate and ExplicitDirectory share 20,
/// so turning the number 20 back into a name cannot tell them apart.
/// </summary>
internal enum ZipVersionNeeded : ushort
{
    Default = 10,
    ExplicitDirectory = 20,
    Deflate = 20,
    Deflate64 = 21,
    Zip64 = 45
}

internal static class CpuInfoKeys
{
    internal const string PhysicalIdKey = "physical id";
    internal const string CpuCoresKey = "cpu cores";
    internal const string ModelNameKey = "model name";
    internal const string MaxFreqKey = "max freq";
    internal const string MinFreqKey = "min freq";
}

internal enum OperatingSystemKind
{
    Unknown = 0,
    Windows,
    Linux,
    Darwin,
    FreeBSD
}

internal enum MissingMemberHandling
{
    Error = 0,
    Ignore,
    Serialize
}

internal enum SimulatorKind
{
    MSFS = 0,
    XPlane,
    Embedded,
    SimConnect
}

internal delegate void ValueSetter(object o, string key, object value);

internal delegate IEnumerable<KeyValuePair<object, object>> MemberEnumerator(object o);

internal delegate void StreamingCallback(object o, StreamingContext context);

internal enum NameCasing
{
    AsIs = 0,
    CamelCase,
    LowerCase,
    PascalCase
}

internal enum DateFormatHandling
{
    IsoDateFormat = 0,
    MicrosoftDateFormat
}

internal enum NullCheckKind
{
    IS_TRUE,
    IS_FALSE,
    IS_NULL,
    IS_NOT_NULL
}

internal interface IEntityLabelProvider
{
    string GetEntityLabel(BeldaLor.GlobalEntityId entityId);
}

internal interface ILogWriter
{
    void WriteLog(TraceLevel level, string message, Exception exception);
}

internal interface IDisplayable
{
    string DisplayName { get; }
}

internal interface IVisitor
{
    void Visit(_VhtQKez3xCanVKoLyTs7S3zulrf node);
}

internal interface ITypeBinder
{
    Type BindToType(string assemblyName, string typeName);

    void BindToName(Type serializedType, out string assemblyName, out string typeName);
}

/// <summary>
/// All equals Objects | Arrays (1 | 2 = 3). Auto is a separate bit, so All does not include it.
/// </summary>
[Flags]
internal enum ContainerTypes
{
    None = 0,
    Objects = 1,
    Arrays = 2,
    All = 3,
    Auto = 4
}

[Flags]
internal enum MemberUsageFlags
{
    /// <summary>
    /// Default is 7, which is Access | Assign | InstantiatedWithFixedConstructorSignature (1 | 2 |
    /// 4). It leaves out InstantiatedNoFixedConstructorSignature (8).
    /// </summary>
    Default = 7,
    Access = 1,
    Assign = 2,
    InstantiatedWithFixedConstructorSignature = 4,
    InstantiatedNoFixedConstructorSignature = 8
}

internal interface ICountableSequence<out T0> : IEnumerable<T0>, IEnumerable
{
    int Count { get; }
}

internal interface IValueFormatter
{
    string FormatValue(object value);
}

internal interface IByteBuffer2
{
    int Count { get; }

    bool Add(_WiiV5BvPKWLB9bZZ4EKbGXRBQAd item);

    bool Remove(_WiiV5BvPKWLB9bZZ4EKbGXRBQAd item);

    void Write(byte[] buffer, int offset, int count);

    void Flush();
}

internal partial class DelegatingSerializationBinder : SerializationBinder, ITypeBinder
{
    /// <summary>
    /// The static constructor runs once, before the type is first used, so the shared instance
    /// exists before any static member is read.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static DelegatingSerializationBinder()
    {
        instance = new DelegatingSerializationBinder();
    }

    public DelegatingSerializationBinder()
    {
        // Each binder gets its own cache. The cache is given ResolveTypeFromKey, so lookups
        // through GetCachedType can call back into this binder.
        resolverCache = new TypeResolutionCache<NamePair<string, string>, Type>(ResolveTypeFromKey);
    }

    private Type ResolveTypeFromKey(NamePair<string, string> e)
    {
        try
        {
            // Handler 1248 receives the binder itself and the key. The bare throw rethrows any
            // exception with its original stack trace.
            return ((TypeResolveHandler)Module1.Invoke.Invoke(1248)).Invoke(this, e);
        }
        catch
        {
            throw;
        }
    }

    private Type ResolveTypeInAssembly(string e, Assembly f)
    {
        try
        {
            // The assembly to search is passed to the handler unchanged, together with the binder
            // and the name.
            return ((AssemblyTypeResolveHandler)Module1.Invoke.Invoke(1249)).Invoke(this, e, f);
        }
        catch
        {
            throw;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private Type GetCachedType(NamePair<string, string> e)
    {
        // Reads from the per-instance cache that was built in the constructor.
        return resolverCache.Get(e);
    }

    public override Type BindToType(string e, string f)
    {
        try
        {
            // Overrides SerializationBinder.BindToType, so a formatter using this binder calls
            // here during deserialization. The handler's result is returned as is.
            return ((BindToTypeHandler)Module1.Invoke.Invoke(1250)).Invoke(this, e, f);
        }
        catch
        {
            throw;
        }
    }

    public override void BindToName(Type e, out string f, out string g)
    {
        try
        {
            ((BindToNameHandler)Module1.Invoke.Invoke(1251)).Invoke(this, e, out f, out g);
        }
        catch
        {
            throw;
        }
    }
}
