using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace AsyncStateMachines
{
    [GeneratedCode("simple-json", "1.0.0")]
    internal interface IJsonCodec
    {
        bool TryDeserialize(object value, out object result);
        object Deserialize(object value, Type type);
    }

    internal enum NavAidKind
    {
        VOR = 0,
        ADF = 1,
        Locator = 2,
        ILS = 3,
    }

    internal interface ILabeled
    {
        string Label { get; }
    }

    internal enum ReferenceAction
    {
        Ignore = 0,
        Load = 1,
    }

    internal interface ITextRenderer : IStringifier, IRendererBase
    {
        string Format(RenderItem item);
    }

    internal enum GraphicsOperation
    {
        None = 0,
        BeginControl = 1,
        EndControl = 2,
        Clear = 3,
        DrawArc = 4,
        DrawEllipse = 5,
        DrawImage = 6,
        DrawLine = 7,
        DrawLines = 8,
        DrawPath = 9,
        DrawRectangle = 10,
        DrawString = 11,
        FillEllipse = 12,
        FillPath = 13,
        FillPie = 14,
        FillPolygon = 15,
        FillRectangle = 16,
        ResetClip = 17,
        ResetTransform = 18,
        Restore = 19,
        RotateTransform = 20,
        Save = 21,
        ScaleTransform = 22,
        SetClip = 23,
        TranslateTransform = 24,
        SetTextRenderingHint = 25,
        SetSmoothingMode = 26,
        SetPixelOffsetMode = 27,
        SetInterpolationMode = 28,
        SetCompositingQuality = 29,
        SetCompositingMode = 30,
    }

    internal enum DateTimeFormatKind
    {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }

    internal delegate void KeyedValueSetter(object o, string key, object value);

    internal enum OperatingSystemKind
    {
        Unknown = 0,
        Windows = 1,
        Linux = 2,
        Darwin = 3,
        FreeBSD = 4,
    }

    internal enum LineDashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }

    internal interface IEntityNamer
    {
        string GetName(BeldaLor.GlobalEntityId id);
    }

    internal enum DataFormat
    {
        Json = 0,
        Xml = 1,
    }

    internal enum NameCasingStyle
    {
        AsIs = 0,
        CamelCase = 1,
        LowerCase = 2,
        PascalCase = 3,
    }

    internal enum TargetPlatform
    {
        AnyCpu = 0,
        X86 = 1,
        X64 = 2,
        Arm = 3,
        Arm64 = 4,
    }

    internal interface IQueryBuilder : IQueryPart
    {
        IQueryPart Select(string columns);
        IQueryPart From(string table);
        IQueryPart Where(string condition);
        IQueryPart OrderBy(string columns);
        IQueryPart GroupBy(string columns);
        IQueryPart Join(string table, string leftColumn, string rightColumn);
        IQueryPart JoinOn(string joinType, string table, string leftColumn, string rightColumn);
        IQueryPart Alias(string name, string alias);
        ILimitedQuery Limit(string count);
        ILimitedQuery Limit(string offset, string count);
        IQueryPart Having(string column, string condition);
        IQueryPart Having(string function, string column, string condition);
    }

    internal interface IComparerProvider<in T>
    {
        IComparer<T> Comparer { get; }
    }

    internal interface IAuthenticator
    {
        void Authenticate(ApiClient client, IRequestBuilder request);
    }

    internal interface IConnectionProbe
    {
        bool IsAvailable();
    }

    internal interface IRequestBuilder
    {
        IRequestBuilder AddFile(string name, string path, string contentType = null);
        IRequestBuilder AddFile(string name, byte[] bytes, string fileName, string contentType = null);
        IRequestBuilder AddStream(string name, Action<Stream> writer, string fileName, long contentLength, string contentType = null);
        IRequestBuilder AddGzipFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
        IRequestBuilder AddBody(object body, string xmlNamespace);
        IRequestBuilder AddBody(object body);
        IRequestBuilder AddJsonBody(object body);
        IRequestBuilder AddXmlBody(object body);
        IRequestBuilder AddXmlBody(object body, string xmlNamespace);
        IRequestBuilder AddObject(object value, params string[] includedProperties);
        IRequestBuilder AddObject(object value);
        IRequestBuilder SetCookie(Cookie cookie);
        IRequestBuilder SetCookie(string name, object value);
        IRequestBuilder SetCookie(string name, object value, ParameterType type);
        IRequestBuilder SetCookie(string name, object value, string contentType, ParameterType type);
        IRequestBuilder AddParameter(Cookie cookie);
        IRequestBuilder AddParameter(string name, object value);
        IRequestBuilder AddParameter(string name, object value, ParameterType type);
        IRequestBuilder AddParameter(string name, object value, string contentType, ParameterType type);
        IRequestBuilder AddQueryString(string name, string value);
        IRequestBuilder AddHeader(string name, string value);
        IRequestBuilder AddUrlParameter(string name, string value);
        IRequestBuilder AddQueryParameter(string name, string value);
        IRequestBuilder AddQueryParameter(string name, string value, bool encode);
        IRequestBuilder SetDecompression(DecompressionMethods method);
        void Execute();
    }

    internal interface IValueFactory<out T, TSource> where TSource : struct, IValueSource<T>
    {
        TSource Create();
    }

    [Flags]
    internal enum TypeUsageFlags
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    internal enum NullCheckKind
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3,
    }

    internal interface IImmutableSet<T> : IEnumerable<T>, IReadOnlyCollection<T>, IEnumerable
    {
        IImmutableSet<T> Clear();
        bool Contains(T value);
        IImmutableSet<T> Add(T value);
        IImmutableSet<T> Remove(T value);
        bool TryGetValue(T equalValue, out T actualValue);
        IImmutableSet<T> Union(IEnumerable<T> other);
        IImmutableSet<T> Intersect(IEnumerable<T> other);
        IImmutableSet<T> Except(IEnumerable<T> other);
        IImmutableSet<T> SymmetricExcept(IEnumerable<T> other);
        bool IsSubsetOf(IEnumerable<T> other);
        bool IsSupersetOf(IEnumerable<T> other);
        bool IsProperSubsetOf(IEnumerable<T> other);
        bool IsProperSupersetOf(IEnumerable<T> other);
        bool Overlaps(IEnumerable<T> other);
        bool SetEquals(IEnumerable<T> other);
    }

    [Flags]
    internal enum MemoryProtection : uint
    {
        NoAccess = 1u,
        Readonly = 2u,
        ReadWrite = 4u,
        WriteCopy = 8u,
        Execute = 16u,
        ExecuteRead = 32u,
        ExecuteReadWrite = 64u,
        ExecuteWriteCopy = 128u,
        Guard = 256u,
        NoCache = 512u,
        WriteCombine = 1024u,
    }

    internal enum DistanceBand
    {
        Near = 0,
        Center = 1,
        Far = 2,
    }

    internal delegate TResult TargetInvoker<TTarget, TResult>(TTarget target, params object[] args);

    internal enum MemberInclusion
    {
        Include = 0,
        Ignore = 1,
    }

    internal struct DateFormats
    {
        public const string SortableFormat = "s";
        public const string UniversalFormat = "u";
    }

    internal delegate object VariadicFactory<T>(params object[] args);

    internal interface IStringifier
    {
        string Format(object value);
    }

    internal interface ILogSink
    {
        void Write(TraceLevel level, string message, Exception exception);
    }

    internal interface IImmutableMap<TKey, TValue> : IReadOnlyDictionary<TKey, TValue>, IEnumerable<KeyValuePair<TKey, TValue>>, IReadOnlyCollection<KeyValuePair<TKey, TValue>>, IEnumerable
    {
        IImmutableMap<TKey, TValue> Clear();
        IImmutableMap<TKey, TValue> Add(TKey key, TValue value);
        IImmutableMap<TKey, TValue> AddRange(IEnumerable<KeyValuePair<TKey, TValue>> pairs);
        IImmutableMap<TKey, TValue> SetItem(TKey key, TValue value);
        IImmutableMap<TKey, TValue> SetItems(IEnumerable<KeyValuePair<TKey, TValue>> items);
        IImmutableMap<TKey, TValue> RemoveRange(IEnumerable<TKey> keys);
        IImmutableMap<TKey, TValue> Remove(TKey key);
        bool Contains(KeyValuePair<TKey, TValue> pair);
        bool TryGetValue(TKey equalKey, out TKey actualKey);
    }

    internal interface IValueStore
    {
        void Store(object key, object value);
        object Load(object key);
    }
}
