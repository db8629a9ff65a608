namespace DictionaryViews {
    using System;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Specifies what parts of a path is truncated, if truncation is necessary.
    /// </summary>
    internal enum TextTrimming {
        
        /// <summary>
        /// All parts of the path is included and no clipping occurs.
        /// </summary>
        None = 0,
        
        /// <summary>
        /// The clipping occurs at the character level, which means that the text
        /// is clipped at the exact position where the text no longer fit the area.
        /// </summary>
        Character = 1,
        
        /// <summary>
        /// The clipping occurs at the word level, which means that whole words 
        /// are removed until the text no longer fit the area.
        /// </summary>
        Word = 2,
        
        /// <summary>
        /// The clipping occurs at the character level, which means that the text
        /// is clipped at the exact position where the text no longer fit the area.
        /// Additionally, an ellipsis (...) is inserted where clipping occurred.
        /// </summary>
        EllipsisCharacter = 3,
        
        /// <summary>
        /// The clipping occurs at the word level, which means that whole words 
        /// are removed until the text no longer fit the area.
        /// Additionally, an ellipsis (...) is inserted where clipping occurred.
        /// </summary>
        EllipsisWord = 4,
        
        /// <summary>
        /// All parts of the path is included that can be included,
        /// followed by ellipsis and then as many characters of the path as 
        /// will fit inside the path width.
        /// </summary>
        EllipsisPath = 5,
    }
    
    internal interface ICountable {
        
        int Size { get; }
    }

    /// <summary>
    /// This is a flags enum, so values combine bitwise. All (3) is exactly Objects (1) | Arrays
    /// (2). Auto (4) is a separate bit, and All does not include it. A test such as (kind &amp;
    /// All) == All stays true when Auto is also set.
    /// </summary>
    [System.Flags()]
    internal enum SerializationKinds {
        
        None = 0,
        
        Objects = 1,
        
        Arrays = 2,
        
        /// <summary>
        /// All must stay equal to Objects | Arrays. If a new kind bit is added without updating
        /// All, the combined value will silently leave that kind out.
        /// </summary>
        All = 3,
        
        /// <summary>
        /// Auto takes the next free bit so that it can be combined with Objects or Arrays. Its
        /// value must not overlap 1 or 2.
        /// </summary>
        Auto = 4,
    }
    
    /// <summary>
    /// Chunks are exchanged as arrays of T0. The meaning of the int argument to ReadChunk is fixed
    /// by each implementation.
    /// </summary>
    internal interface IChunkedBuffer<T0> {
        
        T0[] ReadChunk(int p0);
        
        void WriteChunk(T0[] p0);
    }

    internal enum NumberKind {
        
        Double = 0,
        
        Decimal = 1,
    }

    internal enum CapKind {
        
        None = 0,
        
        Path = 1,
        
        AdjustableArrow = 2,
    }

    /// <summary>
    /// VOR is 0, so an unset navaid type reads as VOR. Code that must tell an unassigned value
    /// apart needs a separate marker.
    /// </summary>
    internal enum NavaidType {
        
        VOR = 0,
        
        ADF = 1,
        
        Locator = 2,
        
        ILS = 3,
    }
    
    /// <summary>
    /// No values are given, so each member is numbered by position from None = 0 to Transform = 12.
    /// Inserting or reordering members shifts every later number, which breaks any stored or cast
    /// values.
    /// </summary>
    internal enum PathCommand {
        
        None,
        
        AddArc,
        
        AddCurve,
        
        AddEllipse,
        
        AddLine,
        
        AddLines,
        
        AddPath,
        
        AddPie,
        
        AddPolygon,
        
        AddRectangle,
        
        CloseFigure,
        
        StartFigure,
        
        Transform,
    }

    /// <summary>
    /// Custom (5) is the last value. Code that handles the other styles through a lookup must deal
    /// with Custom separately.
    /// </summary>
    internal enum DashStyleKind {
        
        Solid = 0,
        
        Dash = 1,
        
        Dot = 2,
        
        DashDot = 3,
        
        DashDotDot = 4,
        
        Custom = 5,
    }

    internal interface IFlushable {
        
        void Flush();
    }

    /// <summary>
    /// Contains the names of the Win32 processor information properties.
    /// </summary>
    /// <remarks>
    /// Refer to https://msdn.microsoft.com/en-us/library/aa394373(v=vs.85).aspx further information about these properties.
    /// </remarks>
    internal static class WmiProcessorKeys {
        
        /// <summary>
        /// Represents the "NumberOfLogicalProcessors" processor information property.
        /// </summary>
        internal const string LogicalProcessorsKey = "NumberOfLogicalProcessors";
        
        /// <summary>
        /// Represents the "NumberOfCores" processor information property.
        /// </summary>
        internal const string CoreCountKey = "NumberOfCores";
        
        /// <summary>
        /// Represents the "Name" processor information property.
        /// </summary>
        internal const string NameKey = "Name";
        
        /// <summary>
        /// Represents the "MaxClockSpeed" processor information property.
        /// </summary>
        internal const string MaxClockKey = "MaxClockSpeed";
    }

    /// <summary>
    /// Represents a method that can handle member access.
    /// </summary>
    /// <param name="target">The member target.</param>
    /// <param name="args">The args passed to the method.</param>
    /// <returns>A <see cref="T:System.Object"/> that is the result of the invocation.</returns>
    internal delegate T1 DynamicInvoker<T0, T1>(T0 target, params object[] args);
    
    /// <summary>
    /// The label is resolved from a BeldaLor.GlobalEntityId.
    /// </summary>
    internal interface ILabelResolver {
        
        string ResolveLabel(BeldaLor.GlobalEntityId p0);
    }

    /// <summary>
    /// None is 0 at the start of the implicit numbering. Object, Array and Constructor follow as 1,
    /// 2 and 3.
    /// </summary>
    internal enum ValueKind {
        
        None,
        
        Object,
        
        Array,
        
        Constructor,
    }

    /// <summary>
    /// Reset, Push and Trim return a sequence instead of void. Callers should continue with the
    /// returned instance rather than assume the receiver changed.
    /// </summary>
    internal interface ISequence<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable {
        
        ISequence<T0> Reset();
        
        T0 Peek();
        
        ISequence<T0> Push(T0 p0);
        
        ISequence<T0> Trim();
    }

    /// <summary>
    /// The values are explicit, so they stay stable if members are reordered. Changing a number
    /// would break any value that has been stored.
    /// </summary>
    internal enum KeyFormat {
        
        String = 0,
        
        Symbol = 1,
        
        DefaultValue = 2,
    }

    internal enum DetailLevel {
        
        Simple = 0,
        
        Full = 1,
    }
    
    /// <summary>
    /// Unknown is 0, so a field that has not been assigned reads as Unknown rather than as a real
    /// platform.
    /// </summary>
    internal enum HostPlatform {
        
        Unknown,
        
        Windows,
        
        Linux,
        
        Darwin,
        
        FreeBSD,
    }

    /// <summary>
    /// T0 is covariant (out). A counter of a derived type can therefore be used where a counter of
    /// a base type is expected.
    /// </summary>
    internal interface IReadableCounter<out T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable {
        
        int Rank { get; }
    }

    /// <summary>
    /// This is a flags enum. Default (7) is Access (1) | Assign (2) |
    /// InstantiatedWithFixedConstructorSignature (4). It leaves out
    /// InstantiatedNoFixedConstructorSignature (8), so that case must be requested on its own.
    /// </summary>
    [System.Flags()]
    internal enum ReflectionUsage {
        
        Access = 1,
        
        Assign = 2,
        
        /// <summary>
        /// Default is defined as a combination, not as a bit of its own. Changing any of the first
        /// three bit values also changes what Default means.
        /// </summary>
        Default = 7,
        
        InstantiatedWithFixedConstructorSignature = 4,
        
        /// <summary>
        /// This member is declared after Default but owns the highest bit, 8. The order of
        /// declaration has no effect on the values.
        /// </summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Every builder step returns an IQueryClause, and only Select yields an IQueryResult.
    /// </summary>
    internal interface IQueryBuilder : IQueryClause {
        
        IQueryClause WithName(string p0);
        
        IQueryClause WithValue(string p0);
        
        IQueryClause WithFilter(string p0);
        
        IQueryClause WithSort(string p0);
        
        IQueryClause WithLimit(string p0);
        
        /// <summary>
        /// The three string arguments are passed positionally, so their order at call sites must
        /// match the implementation.
        /// </summary>
        IQueryClause WithRange(string p0, string p1, string p2);
        
        IQueryClause WithPaging(string p0, string p1, string p2, string p3);
        
        IQueryClause WithPair(string p0, string p1);
        
        IQueryResult Select(string p0);
        
        IQueryResult Select(string p0, string p1);
        
        IQueryClause Where(string p0, string p1);
        
        IQueryClause Where(string p0, string p1, string p2);
    }

    internal interface IValueMapper {
        
        void SetValue(object p0, object p1);
        
        object GetValue(object p0);
    }

    /// <summary>
    /// These values are distinct modes, not flags, and they must not be combined bitwise. Default
    /// (0) is what an unset field holds.
    /// </summary>
    internal enum NullHandlingMode {
        
        Default = 0,
        
        AllowNull = 1,
        
        Always = 2,
        
        DisallowNull = 3,
    }

    internal interface IMutableSequence<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable {
        
        IMutableSequence<T0> Reset();
        
        IMutableSequence<T0> Push(T0 p0);
        
        IMutableSequence<T0> Trim();
        
        T0 Peek();
    }


    /// <summary>
    /// The exception argument p2 sits alongside a message and a TraceLevel. A sink may be called
    /// with a message that has no exception attached.
    /// </summary>
    internal interface ITraceSink {
        
        void Trace(System.Diagnostics.TraceLevel p0, string p1, System.Exception p2);
    }

    internal interface IReadyCheck {
        
        bool IsReady();
    }

    /// <summary>
    /// The phases are numbered by declaration order from PreFlight = 0. Comparisons such as phase
    /// &gt;= Approach rely on this order, so new phases must be inserted where they fall in the
    /// flight.
    /// </summary>
    internal enum FlightPhase {
        
        PreFlight,
        
        Takeoff,
        
        Climb,
        
        Cruise,
        
        Descent,
        
        Approach,
        
        GA,
        
        /// <summary>
        /// Done is the highest value. A range check of the form phase &lt; Done treats every
        /// earlier phase as still in progress.
        /// </summary>
        Done,
    }

    internal interface IRestClient {
        
        IRestClient AddHeaders(IResourceRef p0);
        
        /// <summary>
        /// The callback receives both the response and the request handle. It can therefore tell
        /// which request the response belongs to.
        /// </summary>
        IRequestHandle ExecuteCallback(IRequestModel p0, System.Action<IResponseModel, IRequestHandle> p1);
        
        IRequestHandle ExecuteCallback<T0>(IRequestModel p0, System.Action<IResponseModel<T0>, IRequestHandle> p1);
        
        IRequestHandle ExecuteCallback(IRequestModel p0, System.Action<IResponseModel, IRequestHandle> p1, RestSharp.Method p2);
        
        IRequestHandle ExecuteCallback<T0>(IRequestModel p0, System.Action<IResponseModel<T0>, IRequestHandle> p1, RestSharp.Method p2);
        
        IResponseModel<T0> ToTyped<T0>(IResponseModel p0);
        
        IRestClient WithDecoder(System.Func<string, string> p0);
        
        IRestClient WithEncodingDecoder(System.Func<string, System.Text.Encoding, string> p0);
        
        IResponseModel Get(IRequestModel p0);
        
        IResponseModel Get(IRequestModel p0, RestSharp.Method p1);
        
        /// <summary>
        /// The new() constraint requires the response type to have a public parameterless
        /// constructor.
        /// </summary>
        IResponseModel<T0> Get<T0>(IRequestModel p0) where T0 : new();
        
        IResponseModel<T0> Get<T0>(IRequestModel p0, RestSharp.Method p1) where T0 : new();
        
        byte[] GetBytes(IRequestModel p0);
        
        byte[] GetBytes(IRequestModel p0, bool p1);
        
        System.Uri GetUri(IRequestModel p0);
        
        string GetContent(IRequestModel p0);
        
        IRequestHandle ExecuteNamed(IRequestModel p0, System.Action<IResponseModel, IRequestHandle> p1, string p2);
        
        IRequestHandle ExecuteNamedAsync(IRequestModel p0, System.Action<IResponseModel, IRequestHandle> p1, string p2);
        
        IRequestHandle ExecuteNamed<T0>(IRequestModel p0, System.Action<IResponseModel<T0>, IRequestHandle> p1, string p2);
        
        IRequestHandle ExecuteNamedAsync<T0>(IRequestModel p0, System.Action<IResponseModel<T0>, IRequestHandle> p1, string p2);
        
        void ConfigureWebRequest(System.Action<System.Net.HttpWebRequest> p0);
        
        /// <summary>
        /// Calls to this overload produce a compiler warning. New code should pass a factory
        /// delegate to the overload below.
        /// </summary>
        [System.Obsolete("Use the overload that accepts a factory delegate")]
        void AddHandler(string p0, IContentDeserializer p1);
        
        /// <summary>
        /// The factory is a delegate, so each call to it can supply a deserializer instead of a
        /// single shared instance being registered.
        /// </summary>
        void AddHandler(string p0, System.Func<IContentDeserializer> p1);
        
        void RemoveHandler(string p0);
        
        void ResetHandlers();
        
        IResponseModel Post(IRequestModel p0, string p1);
        
        IResponseModel Put(IRequestModel p0, string p1);
        
        IResponseModel<T0> Post<T0>(IRequestModel p0, string p1) where T0 : new();
        
        IResponseModel<T0> Put<T0>(IRequestModel p0, string p1) where T0 : new();
        
        /// <summary>
        /// These overloads take either a CancellationToken or an HTTP method. A call that needs
        /// both must use the non-generic overload that accepts the two together.
        /// </summary>
        System.Threading.Tasks.Task<IResponseModel<T0>> ExecuteTaskAsync<T0>(IRequestModel p0, System.Threading.CancellationToken p1);
        
        System.Threading.Tasks.Task<IResponseModel<T0>> ExecuteTaskAsync<T0>(IRequestModel p0, RestSharp.Method p1);
        
        System.Threading.Tasks.Task<IResponseModel<T0>> ExecuteTaskAsync<T0>(IRequestModel p0);
        
        System.Threading.Tasks.Task<IResponseModel<T0>> GetTaskAsync<T0>(IRequestModel p0);
        
        System.Threading.Tasks.Task<IResponseModel<T0>> GetTaskAsync<T0>(IRequestModel p0, System.Threading.CancellationToken p1);
        
        System.Threading.Tasks.Task<IResponseModel<T0>> PostTaskAsync<T0>(IRequestModel p0);
        
        System.Threading.Tasks.Task<IResponseModel<T0>> PostTaskAsync<T0>(IRequestModel p0, System.Threading.CancellationToken p1);
        
        System.Threading.Tasks.Task<IResponseModel> ExecuteTaskAsync(IRequestModel p0, System.Threading.CancellationToken p1);
        
        System.Threading.Tasks.Task<IResponseModel> ExecuteTaskAsync(IRequestModel p0, System.Threading.CancellationToken p1, RestSharp.Method p2);
        
        System.Threading.Tasks.Task<IResponseModel> ExecuteTaskAsync(IRequestModel p0);
        
        System.Threading.Tasks.Task<IResponseModel> GetTaskAsync(IRequestModel p0);
        
        System.Threading.Tasks.Task<IResponseModel> GetTaskAsync(IRequestModel p0, System.Threading.CancellationToken p1);
        
        System.Threading.Tasks.Task<IResponseModel> PostTaskAsync(IRequestModel p0);
        
        System.Threading.Tasks.Task<IResponseModel> PostTaskAsync(IRequestModel p0, System.Threading.CancellationToken p1);
    }
    
    /// <summary>
    /// Initializing is 0 and so is the default value. A fresh field therefore reads as still
    /// initializing, not as Valid or Error.
    /// </summary>
    internal enum ValidationState {
        
        Initializing,
        
        Error,
        
        Valid,
    }

    /// <summary>
    /// Represents a read-only collection that is accessed by keys.
    /// </summary>
    internal interface IReadOnlyMap<T0, T1> : System.Collections.Generic.IReadOnlyDictionary<T0, T1>, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<T0, T1>>, System.Collections.Generic.IReadOnlyCollection<System.Collections.Generic.KeyValuePair<T0, T1>>, System.Collections.IEnumerable {
        
        /// <summary>
        /// Every mutating member returns a map. Keep working with the returned map, because the
        /// receiver may not reflect the change.
        /// </summary>
        IReadOnlyMap<T0, T1> Reset();
        
        IReadOnlyMap<T0, T1> Add(T0 p0, T1 p1);
        
        IReadOnlyMap<T0, T1> AddRange(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<T0, T1>> p0);
        
        IReadOnlyMap<T0, T1> SetItem(T0 p0, T1 p1);
        
        IReadOnlyMap<T0, T1> SetRange(System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<T0, T1>> p0);
        
        IReadOnlyMap<T0, T1> RemoveKeys(System.Collections.Generic.IEnumerable<T0> p0);
        
        IReadOnlyMap<T0, T1> Remove(T0 p0);
        
        bool Contains(System.Collections.Generic.KeyValuePair<T0, T1> p0);
        
        /// <summary>
        /// Returns the key as the map stores it. This can differ from the argument p0 when the key
        /// comparison treats distinct values as equal.
        /// </summary>
        bool TryGetKey(T0 p0, out T0 p1);
    }

    internal interface IWebRequestFactory {
        
        System.Net.HttpWebRequest BuildGet(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildPost(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildPut(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildDelete(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildHead(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildOptions(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildPatch(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildTrace(System.Action<IRequestBuilder> p0);
        
        System.Net.HttpWebRequest BuildNamedGet(System.Action<IRequestBuilder> p0, string p1);
        
        System.Net.HttpWebRequest BuildNamedPost(System.Action<IRequestBuilder> p0, string p1);
        
        IRequestBuilder NewGetRequest();
        
        IRequestBuilder NewPostRequest();
        
        IRequestBuilder NewPutRequest();
        
        IRequestBuilder NewDeleteRequest();
        
        IRequestBuilder NewHeadRequest();
        
        IRequestBuilder NewOptionsRequest();
        
        IRequestBuilder NewPatchRequest();
        
        IRequestBuilder NewTraceRequest();
        
        IRequestBuilder ForResource(string p0);
        
        IRequestBuilder ForPath(string p0);
    }

    internal interface IAuthenticator {
        
        void Authenticate(IRestClient client, IRequestModel request);
    }

    /// <summary>
    /// The set operations return a set. Chain calls on the returned value rather than on the
    /// original reference.
    /// </summary>
    internal interface IMutableSet<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.Generic.IReadOnlyCollection<T0>, System.Collections.IEnumerable {
        
        IMutableSet<T0> Reset();
        
        bool Contains(T0 p0);
        
        IMutableSet<T0> Add(T0 p0);
        
        IMutableSet<T0> Remove(T0 p0);
        
        /// <summary>
        /// Returns the stored element that equals p0. This is useful when equal elements are still
        /// distinct objects.
        /// </summary>
        bool TryGetValue(T0 p0, out T0 p1);
        
        IMutableSet<T0> UnionWith(System.Collections.Generic.IEnumerable<T0> p0);
        
        IMutableSet<T0> IntersectWith(System.Collections.Generic.IEnumerable<T0> p0);
        
        IMutableSet<T0> ExceptWith(System.Collections.Generic.IEnumerable<T0> p0);
        
        IMutableSet<T0> SymmetricExceptWith(System.Collections.Generic.IEnumerable<T0> p0);
        
        bool IsSubsetOf(System.Collections.Generic.IEnumerable<T0> p0);
        
        bool IsSupersetOf(System.Collections.Generic.IEnumerable<T0> p0);
        
        bool IsProperSubsetOf(System.Collections.Generic.IEnumerable<T0> p0);
        
        bool IsProperSupersetOf(System.Collections.Generic.IEnumerable<T0> p0);
        
        bool Overlaps(System.Collections.Generic.IEnumerable<T0> p0);
        
        bool SetEquals(System.Collections.Generic.IEnumerable<T0> p0);
    }


    internal enum ErrorPolicy {
        
        Error = 0,
        
        Ignore = 1,
        
        Serialize = 2,
    }

    /// <remarks>Refer to /proc/cpuinfo for further information about these properties</remarks>
    internal static class CpuInfoKeys {
        
        /// <summary>
        /// Represents the "Physical ID" processor information property.
        /// </summary>
        internal const string PhysicalIdKey = "physical id";
        
        /// <summary>
        /// Represents the "Number of Cores" processor information property.
        /// </summary>
        internal const string CpuCoresKey = "cpu cores";
        
        /// <summary>
        /// Represents the "Processor" processor information property.
        /// </summary>
        internal const string ModelNameKey = "model name";
        
        /// <summary>
        /// Represents the "CPU Max Frequency" processor information property.
        /// </summary>
        internal const string MaxFreqKey = "max freq";
        
        /// <summary>
        /// Represents the "CPU Min Frequency" processor information property.
        /// </summary>
        internal const string MinFreqKey = "min freq";
    }
    
    /// <summary>
    /// The values are numbered explicitly from 0 to 3, so reordering the members does not change
    /// them.
    /// </summary>
    internal enum DateTimeMode {
        
        Local = 0,
        
        Utc = 1,
        
        Unspecified = 2,
        
        RoundtripKind = 3,
    }
}
