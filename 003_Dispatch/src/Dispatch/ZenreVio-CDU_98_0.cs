/*
 * Declares shared contracts for the Dispatch namespace: interfaces for immutable lists, HTTP API
 * clients and responses, request factories, path building, buffered writing and logging, plus
 * delegate signatures and enumerations for modes, phases and flags. Nothing here holds behaviour
 * or state. Every member is a signature or a constant, so the logic lives in the types that
 * implement these interfaces or switch on these enums. Every enum member has an explicit number,
 * so casts between these enums and integers depend on those numbers and not on declaration order.
 * The flag enums are combined with bitwise operators, and some of their named members are
 * composites of others.
 */
namespace Dispatch
{
    /// <summary>
    /// A read-only indexed sequence whose changing operations, from Clear and Add through Replace,
    /// each return an IImmutableList&lt;T0&gt; instead of void. Code that changes a list must keep
    /// the returned list. The equality-comparer parameters let the caller choose how items are
    /// matched in the search, removal and replace members.
    /// </summary>
    internal interface IImmutableList<T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable, System.Collections.Generic.IReadOnlyList<T0>, System.Collections.Generic.IReadOnlyCollection<T0>
    {
        IImmutableList<T0> Clear();
        int IndexOf(T0 p0, int p1, int p2, System.Collections.Generic.IEqualityComparer<T0> p3);
        int LastIndexOf(T0 p0, int p1, int p2, System.Collections.Generic.IEqualityComparer<T0> p3);
        IImmutableList<T0> Add(T0 p0);
        IImmutableList<T0> AddRange(System.Collections.Generic.IEnumerable<T0> p0);
        IImmutableList<T0> Insert(int p0, T0 p1);
        IImmutableList<T0> InsertRange(int p0, System.Collections.Generic.IEnumerable<T0> p1);
        IImmutableList<T0> Remove(T0 p0, System.Collections.Generic.IEqualityComparer<T0> p1);
        IImmutableList<T0> RemoveAll(System.Predicate<T0> p0);
        /// <summary>
        /// RemoveRange has two overloads: one matches items from a sequence using a comparer, and
        /// the other takes two ints. Passing int arguments selects the second.
        /// </summary>
        IImmutableList<T0> RemoveRange(System.Collections.Generic.IEnumerable<T0> p0, System.Collections.Generic.IEqualityComparer<T0> p1);
        IImmutableList<T0> RemoveRange(int p0, int p1);
        IImmutableList<T0> RemoveAt(int p0);
        IImmutableList<T0> SetItem(int p0, T0 p1);
        IImmutableList<T0> Replace(T0 p0, T0 p1, System.Collections.Generic.IEqualityComparer<T0> p2);
    }

    internal enum CollectionMergeMode : int
    {
        Concat = 0,
        Union = 1,
        Replace = 2,
        Merge = 3,
    }

    /// <summary>
    /// Chain both takes and returns an ICombinable, so calls can be strung together. IPathBuilder
    /// builds on this by returning ICombinable from most of its members.
    /// </summary>
    internal interface ICombinable
    {
        ICombinable Chain(ICombinable p0);
    }

    internal interface IByteStream
    {
        byte[] GetBytes();
        void Write(byte[] p0, int p1, int p2);
        byte[] ToArray();
    }

    internal enum TextTrimmingMode : int
    {
        None = 0,
        Character = 1,
        Word = 2,
        EllipsisCharacter = 3,
        EllipsisWord = 4,
        EllipsisPath = 5,
    }

    /// <summary>
    /// The phases are numbered 0 through 7 in declaration order with no gaps, so comparing two
    /// phases with &lt; or &gt; compares these numbers.
    /// </summary>
    internal enum FlightPhase : int
    {
        PreFlight = 0,
        Takeoff = 1,
        Climb = 2,
        Cruise = 3,
        Descent = 4,
        Approach = 5,
        GA = 6,
        Done = 7,
    }

    /// <summary>
    /// The target is typed as T0, and the remaining arguments are gathered into an object array by
    /// params. Callers may pass them one by one or as a ready array. The result is typed as T1.
    /// </summary>
    internal delegate T1 LateBoundCall<T0, T1>(T0 target, params object[] args);

    /// <summary>
    /// Receives the object together with the serialization StreamingContext, the same shape used
    /// for serialization callbacks in .NET.
    /// </summary>
    internal delegate void ObjectStateCallback(object o, System.Runtime.Serialization.StreamingContext context);

    internal enum JitKind : int
    {
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3,
    }

    internal interface IRetryable
    {
        int RetryCount { get; }
    }

    internal delegate void SettingChangedHandler(object o, string key, object value);

    /// <summary>
    /// Default = 7 is Access (1) | Assign (2) | InstantiatedWithFixedConstructorSignature (4). It
    /// leaves out InstantiatedNoFixedConstructorSignature (8), so Default &amp;
    /// InstantiatedNoFixedConstructorSignature is zero.
    /// </summary>
    [System.Flags]
    internal enum UseKindFlags : int
    {
        Default = 7,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    internal interface IHashableValue
    {
        int ComputeHashCode(System.Collections.IEqualityComparer p0);
        int Weight { get; }
        string Describe();
    }

    /// <summary>
    /// Both constants are standard .NET DateTime format strings. "s" gives the sortable pattern
    /// yyyy-MM-ddTHH:mm:ss. "u" gives yyyy-MM-dd HH:mm:ssZ and appends the Z without converting the
    /// time zone.
    /// </summary>
    internal struct DateFormatSpecifiers
    {
        public const string SortableFormat = "s";
        public const string UniversalFormat = "u";
    }

    /// <summary>
    /// WithOptions, Authenticate, WithBaseUrl and Reset return an IApiClient, so configuration
    /// calls can be chained. The callback-based Execute and ExecuteNamed members return an
    /// IApiCallHandle and also pass a handle to the callback along with the response. Invoke, Fetch
    /// and Submit return the response directly, and the Async members wrap it in a Task. Generic
    /// variants type the response as IApiResponse&lt;T0&gt;.
    /// </summary>
    internal interface IApiClient
    {
        IApiClient WithOptions(IClientOptions p0);
        IApiCallHandle Execute(IApiRequest p0, System.Action<IApiResponse, IApiCallHandle> p1);
        IApiCallHandle Execute<T0>(IApiRequest p0, System.Action<IApiResponse<T0>, IApiCallHandle> p1);
        IApiCallHandle Execute(IApiRequest p0, System.Action<IApiResponse, IApiCallHandle> p1, RestSharp.Method p2);
        IApiCallHandle Execute<T0>(IApiRequest p0, System.Action<IApiResponse<T0>, IApiCallHandle> p1, RestSharp.Method p2);
        IApiResponse<T0> ConvertTo<T0>(IApiResponse p0);
        IApiResponse Invoke(IApiRequest p0);
        IApiResponse Invoke(IApiRequest p0, RestSharp.Method p1);
        /// <summary>
        /// Invoke&lt;T0&gt;, Fetch&lt;T0&gt; and Submit&lt;T0&gt; require T0 to have a public
        /// parameterless constructor. Execute&lt;T0&gt;, ConvertTo&lt;T0&gt; and the generic
        /// Task-returning members do not. A type lacking such a constructor can only use the
        /// unconstrained members.
        /// </summary>
        IApiResponse<T0> Invoke<T0>(IApiRequest p0) where T0 : new();
        IApiResponse<T0> Invoke<T0>(IApiRequest p0, RestSharp.Method p1) where T0 : new();
        byte[] GetRawBytes(IApiRequest p0);
        byte[] GetRawBytes(IApiRequest p0, bool p1);
        System.Uri BuildUri(IApiRequest p0);
        string BuildUrlText(IApiRequest p0);
        IApiCallHandle ExecuteNamed(IApiRequest p0, System.Action<IApiResponse, IApiCallHandle> p1, string p2);
        IApiCallHandle ExecuteNamedAsync(IApiRequest p0, System.Action<IApiResponse, IApiCallHandle> p1, string p2);
        IApiCallHandle ExecuteNamed<T0>(IApiRequest p0, System.Action<IApiResponse<T0>, IApiCallHandle> p1, string p2);
        IApiCallHandle ExecuteNamedAsync<T0>(IApiRequest p0, System.Action<IApiResponse<T0>, IApiCallHandle> p1, string p2);
        /// <summary>
        /// Takes a callback that is handed a System.Net.HttpWebRequest, rather than a value to
        /// assign.
        /// </summary>
        void ConfigureWebRequest(System.Action<System.Net.HttpWebRequest> p0);
        IApiClient Authenticate(string p0, IAuthenticator p1);
        IApiClient WithBaseUrl(string p0);
        IApiClient Reset();
        IApiResponse Fetch(IApiRequest p0, string p1);
        IApiResponse Submit(IApiRequest p0, string p1);
        IApiResponse<T0> Fetch<T0>(IApiRequest p0, string p1) where T0 : new();
        IApiResponse<T0> Submit<T0>(IApiRequest p0, string p1) where T0 : new();
        System.Threading.Tasks.Task<IApiResponse<T0>> SendAsync<T0>(IApiRequest p0, System.Threading.CancellationToken p1);
        System.Threading.Tasks.Task<IApiResponse<T0>> SendAsync<T0>(IApiRequest p0, RestSharp.Method p1);
        System.Threading.Tasks.Task<IApiResponse<T0>> SendAsync<T0>(IApiRequest p0);
        System.Threading.Tasks.Task<IApiResponse<T0>> GetAsync<T0>(IApiRequest p0);
        System.Threading.Tasks.Task<IApiResponse<T0>> GetAsync<T0>(IApiRequest p0, System.Threading.CancellationToken p1);
        System.Threading.Tasks.Task<IApiResponse<T0>> SubmitAsync<T0>(IApiRequest p0);
        System.Threading.Tasks.Task<IApiResponse<T0>> SubmitAsync<T0>(IApiRequest p0, System.Threading.CancellationToken p1);
        System.Threading.Tasks.Task<IApiResponse> SendAsync(IApiRequest p0, System.Threading.CancellationToken p1);
        System.Threading.Tasks.Task<IApiResponse> SendAsync(IApiRequest p0, System.Threading.CancellationToken p1, RestSharp.Method p2);
        System.Threading.Tasks.Task<IApiResponse> SendAsync(IApiRequest p0);
        System.Threading.Tasks.Task<IApiResponse> GetAsync(IApiRequest p0);
        System.Threading.Tasks.Task<IApiResponse> GetAsync(IApiRequest p0, System.Threading.CancellationToken p1);
        System.Threading.Tasks.Task<IApiResponse> SubmitAsync(IApiRequest p0);
        System.Threading.Tasks.Task<IApiResponse> SubmitAsync(IApiRequest p0, System.Threading.CancellationToken p1);
    }

    /// <summary>
    /// T0 appears in neither the parameters nor the return type, so it only tells delegate types
    /// apart. Any invocation takes a loose argument array and returns object.
    /// </summary>
    internal delegate object Cell<T0>(params object[] args);

    internal interface ILogSink
    {
        void Log(System.Diagnostics.TraceLevel p0, string p1, System.Exception p2);
    }

    /// <summary>
    /// CanWrite and TryWrite take a buffer segment and report a bool. Write takes a raw byte array
    /// with two ints and returns nothing. Capacity is read-only through this interface.
    /// </summary>
    internal interface IBufferedWriter
    {
        bool CanWrite(IBufferSegment p0);
        bool TryWrite(IBufferSegment p0);
        void Write(byte[] p0, int p1, int p2);
        void Flush();
        int Capacity { get; }
    }

    internal enum RequiredMode : int
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3,
    }

    /// <summary>
    /// Most members return ICombinable, so their results can go straight into Chain. The Resolve
    /// overloads are the exception and return an IPathSegment instead.
    /// </summary>
    internal interface IPathBuilder : ICombinable
    {
        ICombinable AppendSegment(string p0);
        ICombinable SetDirectory(string p0);
        ICombinable AppendExtension(string p0);
        ICombinable SetExtension(string p0);
        ICombinable SetFileName(string p0);
        ICombinable JoinSegments(string p0, string p1, string p2);
        ICombinable JoinSegments(string p0, string p1, string p2, string p3);
        ICombinable JoinSegments(string p0, string p1);
        IPathSegment Resolve(string p0);
        IPathSegment Resolve(string p0, string p1);
        ICombinable Compose(string p0, string p1);
        ICombinable Compose(string p0, string p1, string p2);
    }

    internal enum ConstructorMode : int
    {
        Default = 0,
        AllowNonPublicDefaultConstructor = 1,
    }

    internal interface IEnabledSwitch
    {
        void SetEnabled(bool p0);
    }

    internal enum NameCaseStyle : int
    {
        AsIs = 0,
        CamelCase = 1,
        LowerCase = 2,
        PascalCase = 3,
    }

    /// <summary>
    /// Default and Itself share the value 1, so a switch cannot use both as case labels, and
    /// Enum.ToString on 1 may return either name. WithMembers = 3 is Itself | Members.
    /// </summary>
    [System.Flags]
    internal enum MemberScope : int
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3,
    }

    internal interface IValidatable
    {
        bool IsValid();
    }

    /// <summary>
    /// Backed by a byte with only the values 0 and 3 named. Casting any other byte gives an unnamed
    /// value, for which Enum.IsDefined returns false.
    /// </summary>
    internal enum ArchiveHostOs : byte
    {
        Windows = 0,
        Unix = 3,
    }

    internal enum JsonDateFormat : int
    {
        IsoDateFormat = 0,
        MicrosoftDateFormat = 1,
    }

    /// <summary>
    /// T1 is constrained to a struct that implements IValueSource&lt;T0&gt;. Produce therefore
    /// returns a value type, and code that is generic over T1 can use it without boxing. T0 is
    /// covariant, so a producer of a derived type fits where a base type is expected.
    /// </summary>
    internal interface IValueProducer<out T0, T1> where T1 : struct, IValueSource<T0>
    {
        T1 Produce();
    }

    internal enum MissingMemberMode : int
    {
        Include = 0,
        Ignore = 1,
    }

    /// <summary>
    /// T0 is contravariant. A provider for a base type can stand in for a provider of a derived
    /// type, and its comparer still accepts the derived items.
    /// </summary>
    internal interface IComparerProvider<in T0>
    {
        System.Collections.Generic.IComparer<T0> Comparer { get; }
    }

    internal interface IRuntimeInfo
    {
        string Name { get; }
        bool IsPrerelease { get; }
        string Description { get; }
    }

    /// <summary>
    /// Backed by uint. Each member is a distinct power of two from 1 to 1024, so any of them can be
    /// OR-ed together. No member is zero, so the value 0 has no name.
    /// </summary>
    [System.Flags]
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

    internal interface IPayloadHandler
    {
        void Handle(ICanvas p0);
    }

    internal interface IRequestFactory
    {
        System.Net.HttpWebRequest CreateGetRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreatePostRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreatePutRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreateDeleteRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreateHeadRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreatePatchRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreateOptionsRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreateTraceRequest(System.Action<IHttpRequestOptions> p0);
        System.Net.HttpWebRequest CreateRequestWithHeader(System.Action<IHttpRequestOptions> p0, string p1);
        System.Net.HttpWebRequest CreateRequestWithBody(System.Action<IHttpRequestOptions> p0, string p1);
        IHttpRequestOptions GetOptions();
        IHttpRequestOptions GetHeaders();
        IHttpRequestOptions GetQuery();
        IHttpRequestOptions GetBody();
        IHttpRequestOptions GetCookies();
        IHttpRequestOptions GetFiles();
        IHttpRequestOptions GetTimeouts();
        IHttpRequestOptions GetSecurity();
        IHttpRequestOptions ForResource(string p0);
        IHttpRequestOptions ForPath(string p0);
    }

    /// <summary>
    /// T0 is covariant, so an ISizedEnumerable&lt;string&gt; can be used as an
    /// ISizedEnumerable&lt;object&gt;. Length is exposed as a property, separate from enumeration.
    /// </summary>
    internal interface ISizedEnumerable<out T0> : System.Collections.Generic.IEnumerable<T0>, System.Collections.IEnumerable
    {
        int Length { get; }
    }

    /// <summary>
    /// All = 3 is Objects | Arrays. Auto = 4 is a separate bit that All does not include, so
    /// testing (All &amp; Auto) yields zero.
    /// </summary>
    [System.Flags]
    internal enum ConversionScope : int
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
        Auto = 4,
    }

    /// <summary>
    /// Every property here is settable except IsSuccessful, Headers and Cookies. Headers and
    /// Cookies are IList, so this interface cannot replace the lists, but their contents can still
    /// be changed through methods such as Add.
    /// </summary>
    internal interface IApiResponse
    {
        IApiRequest Request { get; set; }
        string Content { get; set; }
        long ContentLength { get; set; }
        string ContentType { get; set; }
        string ContentEncoding { get; set; }
        System.Net.HttpStatusCode StatusCode { get; set; }
        bool IsSuccessful { get; }
        string StatusDescription { get; set; }
        byte[] RawBytes { get; set; }
        System.Uri ResponseUri { get; set; }
        string Server { get; set; }
        System.Collections.Generic.IList<IApiParameter> Headers { get; }
        System.Collections.Generic.IList<IApiCookie> Cookies { get; }
        ResponseState State { get; set; }
        string ErrorMessage { get; set; }
        System.Exception ErrorException { get; set; }
        System.Version ProtocolVersion { get; set; }
    }

    internal enum OperatingSystemKind : int
    {
        Unknown = 0,
        Windows = 1,
        Linux = 2,
        Darwin = 3,
        FreeBSD = 4,
    }

    /// <summary>
    /// T0 is not used by any member. IsMatch takes a T1, so only T1 affects what can be passed to
    /// it.
    /// </summary>
    internal interface IMatcher<T0, T1>
    {
        bool IsMatch(T1 p0);
    }

    /// <summary>
    /// Returns the size as a long.
    /// </summary>
    internal interface ISizeProvider
    {
        long GetSize();
    }
}
