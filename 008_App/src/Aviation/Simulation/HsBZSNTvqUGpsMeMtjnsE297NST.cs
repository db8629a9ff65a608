/*
 * Declares enums, interop structs, delegates and interfaces for the simulation layer; none of them
 * holds logic or state. The enums fix integer codes, and several are marked [Flags] so their
 * members combine with bitwise OR. The structs use sequential Pack = 1 or explicit layout, so
 * their bytes follow a fixed order when marshalled. The largest interfaces describe a fluent HTTP
 * request builder and a REST client that sends those requests blocking, with callbacks, or as
 * tasks. The smaller ones cover toggles, variable stores, property access and a fluent dictionary.
 */
namespace Aviation.Simulation {
    using System;
    using RestSharp;

    /// <summary>
    /// Members take implicit values 0 through 5 in declaration order, so Replace is the value of an
    /// uninitialized field.
    /// </summary>
    internal enum SetOperation {
        Replace,

        Intersect,

        Union,

        Xor,

        Exclude,

        Complement,
    }

    internal interface IToggleControl {
        void
        HandleEvent(
            Message message,
            EventPayload payload);
        void
        ApplyState(
            ControlState state);
        void
        Enable();
        void
        Disable();
        bool
        IsEnabled();
        void
        SetEnabled(bool enabled);
        /// <summary>
        /// The result is a nullable bool, so callers have to handle three outcomes: true, false and
        /// null.
        /// </summary>
        bool?
        TryToggle(
            bool force);
    }

    /// <summary>
    /// Merges the members of IVariableStore and IPlaneState into one contract and adds SetFlags, so
    /// one object can be passed wherever either base interface is expected.
    /// </summary>
    public interface
    IStateSync :
    IVariableStore, IPlaneState
    {
        void
        SetFlags(bool first, bool second);
    }

    /// <summary>
    /// Objects and Arrays are separate bits and All is their OR, 3. Auto is bit value 4, outside
    /// All, so All.HasFlag(Auto) is false.
    /// </summary>
    [Flags]
    internal enum SerializeTargets {
        None = 0,

        Objects = 1,

        Arrays = 2,

        All = Objects | Arrays,

        Auto = 4,
    }

    /// <summary>
    /// OFF is 0 and ON is 1, so default(SwitchState) is OFF.
    /// </summary>
    internal enum SwitchState {
        OFF,

        ON,
    }

    /// <summary>
    /// Every member is a single distinct bit, so options combine with bitwise OR; for example
    /// NoWrap | NoClip is 0x1000 | 0x4000 = 0x5000. No member is zero, so an empty combination has
    /// no name.
    /// </summary>
    [Flags]
    internal enum TextFormatOptions {
        DirectionRightToLeft = 0x00000001,
        DirectionVertical = 0x00000002,
        FitBlackBox = 0x00000004,
        DisplayFormatControl = 0x00000020,
        NoFontFallback = 0x00000400,
        MeasureTrailingSpaces = 0x00000800,
        NoWrap = 0x00001000,
        LineLimit = 0x00002000,
        NoClip = 0x00004000,
    }

    /// <summary>
    /// The ten MENU_SELECT members take implicit values 0 through 9. DISPLAYED jumps to 65536
    /// (0x10000) and the rest follow one by one up to 65540, so the two groups cannot collide.
    /// </summary>
    internal enum MessageEventKind {
        MENU_SELECT_1,

        MENU_SELECT_2,

        MENU_SELECT_3,

        MENU_SELECT_4,

        MENU_SELECT_5,

        MENU_SELECT_6,

        MENU_SELECT_7,

        MENU_SELECT_8,

        MENU_SELECT_9,

        MENU_SELECT_10,

        DISPLAYED = 65536,

        QUEUED = 65537,

        REMOVED = 65538,

        REPLACED = 65539,

        TIMEOUT = 65540,
    }

    /// <summary>
    /// Members before MSGSTRINGS take implicit values 0 through 25; MSGSTRINGS alone is set apart
    /// at 0x8000, which is 32768.
    /// </summary>
    internal enum AtcParamType {
        SIMCONNECT_ATC_PARAMTYPE_MSGID,

        SIMCONNECT_ATC_PARAMTYPE_MSGSTATUS,

        SIMCONNECT_ATC_PARAMTYPE_AIRPORTIDENT,

        SIMCONNECT_ATC_PARAMTYPE_FLIGHTPLAN,

        SIMCONNECT_ATC_PARAMTYPE_POSITION,

        SIMCONNECT_ATC_PARAMTYPE_COMMFREQ,

        SIMCONNECT_ATC_PARAMTYPE_SQUAWKCODE,

        SIMCONNECT_ATC_PARAMTYPE_TAXIROUTE,

        SIMCONNECT_ATC_PARAMTYPE_RUNWAYINDEX,

        SIMCONNECT_ATC_PARAMTYPE_PARKINGINDEX,

        SIMCONNECT_ATC_PARAMTYPE_PATTERNDATA,

        SIMCONNECT_ATC_PARAMTYPE_HEADING,

        SIMCONNECT_ATC_PARAMTYPE_ALTITUDE,

        SIMCONNECT_ATC_PARAMTYPE_AIRSPEED,

        SIMCONNECT_ATC_PARAMTYPE_MENUITEMS,

        SIMCONNECT_ATC_PARAMTYPE_BOOLEAN,

        SIMCONNECT_ATC_PARAMTYPE_WAYPOINTID,

        SIMCONNECT_ATC_PARAMTYPE_INITREASON,

        SIMCONNECT_ATC_PARAMTYPE_QMID,

        SIMCONNECT_ATC_PARAMTYPE_PARKINGNAME,

        SIMCONNECT_ATC_PARAMTYPE_SIMTIME,

        SIMCONNECT_ATC_PARAMTYPE_OTHERTRAFFICID,

        SIMCONNECT_ATC_PARAMTYPE_APPROACHINDEX,

        SIMCONNECT_ATC_PARAMTYPE_ISCIRCLINGAPPROACH,

        SIMCONNECT_ATC_PARAMTYPE_MSGSENDER,

        SIMCONNECT_ATC_PARAMTYPE_MSGRECEIVER,

        SIMCONNECT_ATC_PARAMTYPE_MSGSTRINGS = unchecked((int)0x8000),
    }

    /// <summary>
    /// Pack = 1 removes padding, so in the marshalled layout Value follows ParamType directly.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct AtcParameter {
        public AtcParamType
        ParamType;

        /// <summary>
        /// ByValTStr makes the marshaller store the string inline as a fixed character array of
        /// SizeConst elements, not as a pointer.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(
            System.Runtime.InteropServices.
            UnmanagedType.ByValTStr, SizeConst = 1)]
        [ValueText]
        public string
        Value;
    }

    /// <summary>
    /// Every member except Reset returns an IHttpRequest, which lets several additions be chained
    /// in one expression.
    /// </summary>
    internal interface IHttpRequest {
        IHttpRequest
        AddFile(
            string name,
            string path,
            string contentType = null);

        IHttpRequest
        AddFile(
            string name,
            byte[] bytes,
            string fileName,
            string contentType = null);

        /// <summary>
        /// In this overload the content comes from a callback that writes into a stream, not from a
        /// path or a byte array, so its length is passed separately as contentLength.
        /// </summary>
        IHttpRequest
        AddFile(
            string name,
            Action<System.IO.Stream> writer,
            string fileName,
            long contentLength,
            string contentType = null);

        /// <summary>
        /// Unlike the AddFile overloads, whose contentType defaults to null, this one defaults to
        /// "application/x-gzip".
        /// </summary>
        IHttpRequest
        AddGzipFile(
            string name,
            byte[] bytes,
            string fileName,
            string contentType = "application/x-gzip");

        IHttpRequest
        AddBody(
            object body,
            string xmlNamespace);

        IHttpRequest
        AddBody(
            object body);

        IHttpRequest
        AddObject(
            object source);

        IHttpRequest
        AddQueryObject(
            object source);

        IHttpRequest
        AddQueryObject(
            object source,
            string prefix);

        IHttpRequest
        AddUrlSegments(
            object source,
            params string[] include);

        IHttpRequest
        AddUrlSegments(
            object source);

        IHttpRequest
        AddParameter(
            CookieEntry parameter);

        IHttpRequest
        AddParameter(
            string name,
            object value);

        IHttpRequest
        AddParameter(
            string name,
            object value,
            BindingSource source);

        IHttpRequest
        AddParameter(
            string name,
            object value,
            string contentType,
            BindingSource source);

        /// <summary>
        /// The four AddOrUpdateParameter overloads match the four AddParameter overloads one for
        /// one in their parameters.
        /// </summary>
        IHttpRequest
        AddOrUpdateParameter(
            CookieEntry parameter);

        IHttpRequest
        AddOrUpdateParameter(
            string name,
            object value);

        IHttpRequest
        AddOrUpdateParameter(
            string name,
            object value,
            BindingSource source);

        IHttpRequest
        AddOrUpdateParameter(
            string name,
            object value,
            string contentType,
            BindingSource source);

        IHttpRequest
        AddHeader(
            string name,
            string value);

        IHttpRequest
        AddCookie(
            string name,
            string value);

        IHttpRequest
        AddUrlSegment(
            string name,
            string value);

        IHttpRequest
        AddEncodedValue(
            string name,
            string value);

        IHttpRequest
        AddEncodedValue(
            string name,
            string value,
            bool encode);

        IHttpRequest
        SetDecompression(
            System.Net.DecompressionMethods methods);

        void
        Reset();
    }

    /// <summary>
    /// Valid members are negative: each unchecked cast reads the hex as a signed int. INT8 is
    /// therefore -1, INT16 -2, and so on down to FLOAT64 at -6, while INVALID alone is 0.
    /// </summary>
    internal enum SimDataType2 {
        INVALID = 0x00000000,
        INT8 = unchecked((int)0xFFFFFFFF),
        INT16 = unchecked((int)0xFFFFFFFE),
        INT32 = unchecked((int)0xFFFFFFFD),
        INT64 = unchecked((int)0xFFFFFFFC),
        FLOAT32 = unchecked((int)0xFFFFFFFB),
        FLOAT64 = unchecked((int)0xFFFFFFFA),
    }

    /// <summary>
    /// Target and value are both typed object, so value-type arguments and results are boxed.
    /// </summary>
    internal interface IPropertyAccessor {
        void
        SetValue(
            object target,
            object value);

        object
        GetValue(
            object target);
    }

    /// <summary>
    /// Default is 0, so an uninitialized field means Default.
    /// </summary>
    internal enum ConstructorHandlingMode {
        Default,

        AllowNonPublicDefaultConstructor
    }

    /// <summary>
    /// The target is passed apart from the arguments. Because args is a params array, callers can
    /// list arguments inline or pass an array.
    /// </summary>
    internal delegate
    TResult
    MemberInvoker<TTarget, TResult>(
        TTarget target,
        params object[] args);

    /// <summary>
    /// The mutating members return IFluentDictionary&lt;TKey, TValue&gt; instead of void, so calls
    /// can be chained.
    /// </summary>
    internal interface IFluentDictionary<TKey, TValue> :
    System.Collections.Generic.IReadOnlyDictionary<TKey, TValue>,
    System.Collections.Generic.IEnumerable<
        System.Collections.Generic.KeyValuePair<TKey, TValue>>,
    System.Collections.Generic.IReadOnlyCollection<
        System.Collections.Generic.KeyValuePair<TKey, TValue>>,
    System.Collections.IEnumerable
    {
        IFluentDictionary<TKey, TValue>
        Freeze();
        IFluentDictionary<TKey, TValue>
        Add(
            TKey key,
            TValue value);
        IFluentDictionary<TKey, TValue>
        AddRange(
            System.Collections.Generic.IEnumerable<
                System.Collections.Generic.KeyValuePair<TKey, TValue>>
            pairs);
        IFluentDictionary<TKey, TValue>
        SetItem(
            TKey key,
            TValue value);
        IFluentDictionary<TKey, TValue>
        SetRange(
            System.Collections.Generic.IEnumerable<
                System.Collections.Generic.KeyValuePair<TKey, TValue>>
            pairs);
        IFluentDictionary<TKey, TValue>
        RemoveKeys(
            System.Collections.Generic.IEnumerable<TKey> keys);
        IFluentDictionary<TKey, TValue>
        Remove(
            TKey key);
        bool
        ContainsPair(
            System.Collections.Generic.KeyValuePair<TKey, TValue> pair);
        bool
        TryGetKey(
            TKey equalKey,
            out TKey actualKey);
    }

    internal enum ConnectionError {
        Unknown,

        Timeout,

        VersionMismatch,
    }

    /// <summary>
    /// Pack = 1 leaves no padding, so each field follows the one before it in declaration order.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct ApproachInfo {
        public ApproachKind
        Kind;

        public uint
        Size;
        public uint
        Version;
        public int
        Sequence;
        public ParkingType
        Slot;
        public ParkingDirection
        Flags;
        public uint
        Checksum;
        public StatusCode
        Status;
        public TimeStamp
        Time;
        public ExtraData
        Payload;
    }

    /// <summary>
    /// Explicit layout with Size = 8 fixes the struct at eight bytes. head starts at byte 0 and the
    /// two-byte Id fills bytes 6 and 7, so any part of head beyond its sixth byte shares storage
    /// with Id.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
    public struct PacketEnvelope {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public RecordHeader
        head;

        [System.Runtime.InteropServices.FieldOffset(6)]
        public short
        Id;
    }

    /// <summary>
    /// Each operation comes in several forms: blocking GetResponse, Get and Post calls;
    /// callback-based ExecuteAsync and ExecuteNamedAsync calls that return a RequestBuilder; and
    /// Task-returning variants, some of which take a CancellationToken.
    /// </summary>
    internal interface IRestClient {
        IRestClient
        UseSerializer(
            IStringSerializer serializer);

        RequestBuilder
        ExecuteAsync(
            IHttpRequest request,
            System.Action<
                IWebResponse,
                RequestBuilder> callback);

        RequestBuilder
        ExecuteAsync<T>(
            IHttpRequest request,
            System.Action<
                IWebResponse<T>,
                RequestBuilder> callback);

        RequestBuilder
        ExecuteAsync(
            IHttpRequest request,
            Action<IWebResponse, RequestBuilder> callback,
            Method httpMethod);

        RequestBuilder
        ExecuteAsync<T>(
            IHttpRequest request,
            Action<IWebResponse<T>, RequestBuilder> callback,
            Method httpMethod);

        IWebResponse<T>
        ConvertResponse<T>(
            IWebResponse response);

        IWebResponse
        GetResponse(
            IHttpRequest request);

        IWebResponse
        GetResponse(
            IHttpRequest request,
            Method httpMethod);

        /// <summary>
        /// The new() constraint appears only on GetResponse&lt;T&gt;, Get&lt;T&gt; and
        /// Post&lt;T&gt;. The callback-based and Task-based generic overloads put no constraint on
        /// T.
        /// </summary>
        IWebResponse<T>
        GetResponse<T>(
            IHttpRequest request)
            where T : new();

        IWebResponse<T>
        GetResponse<T>(
            IHttpRequest request,
            Method httpMethod)
            where T : new();

        byte[]
        GetRawBytes(
            IHttpRequest request);

        byte[]
        GetRawBytes(
            IHttpRequest request,
            bool throwOnError);

        Uri
        BuildUri(
            IHttpRequest request);

        string
        BuildUriString(
            IHttpRequest request);

        /// <summary>
        /// The ExecuteNamedAsync variants take the HTTP method as a string, not as a Method value.
        /// </summary>
        RequestBuilder
        ExecuteNamedAsync2(
            IHttpRequest request,
            Action<IWebResponse, RequestBuilder> callback,
            string httpMethod);

        RequestBuilder
        ExecuteNamedAsync(
            IHttpRequest request,
            Action<IWebResponse, RequestBuilder> callback,
            string httpMethod);

        RequestBuilder
        ExecuteNamedAsync2<T>(
            IHttpRequest request,
            Action<IWebResponse<T>, RequestBuilder> callback,
            string httpMethod);

        RequestBuilder
        ExecuteNamedAsync<T>(
            IHttpRequest request,
            Action<IWebResponse<T>, RequestBuilder> callback,
            string httpMethod);

        void
        ConfigureWebRequest(
            Action<System.Net.HttpWebRequest> configurator);

        IRestClient
        AddRoute(
            string route,
            RouteOptions options);

        IRestClient
        ChangeBaseUrl(
            string baseUrl);

        IRestClient
        Reset();

        IWebResponse
        Get(
            IHttpRequest request,
            string resource);

        IWebResponse
        Post(
            IHttpRequest request,
            string resource);

        IWebResponse<T>
        Get<T>(
            IHttpRequest request,
            string resource)
            where T : new();

        IWebResponse<T>
        Post<T>(
            IHttpRequest request,
            string resource)
            where T : new();

        System.Threading.Tasks.Task<IWebResponse<T>>
        ExecuteTaskAsync<T>(
            IHttpRequest request,
            System.Threading.CancellationToken token);

        System.Threading.Tasks.Task<IWebResponse<T>>
        ExecuteTaskAsync<T>(
            IHttpRequest request,
            Method httpMethod);

        System.Threading.Tasks.Task<IWebResponse<T>>
        ExecuteTaskAsync<T>(
            IHttpRequest request);

        System.Threading.Tasks.Task<IWebResponse<T>>
        ExecuteGetTaskAsync<T>(
            IHttpRequest request);

        System.Threading.Tasks.Task<IWebResponse<T>>
        ExecuteGetTaskAsync<T>(
            IHttpRequest request,
            System.Threading.CancellationToken token);

        System.Threading.Tasks.Task<IWebResponse<T>>
        ExecuteMethodTaskAsync<T>(
            IHttpRequest request);

        System.Threading.Tasks.Task<IWebResponse<T>>
        ExecuteMethodTaskAsync<T>(
            IHttpRequest request,
            System.Threading.CancellationToken token);

        System.Threading.Tasks.Task<IWebResponse>
        ExecuteTaskAsync(
            IHttpRequest request,
            System.Threading.CancellationToken token);

        System.Threading.Tasks.Task<IWebResponse>
        ExecuteTaskAsync(
            IHttpRequest request,
            System.Threading.CancellationToken token,
            Method httpMethod);

        System.Threading.Tasks.Task<IWebResponse>
        ExecuteTaskAsync(
            IHttpRequest request);

        System.Threading.Tasks.Task<IWebResponse>
        ExecuteGetTaskAsync(
            IHttpRequest request);

        System.Threading.Tasks.Task<IWebResponse>
        ExecuteGetTaskAsync(
            IHttpRequest request,
            System.Threading.CancellationToken token);

        System.Threading.Tasks.Task<IWebResponse>
        ExecuteMethodTaskAsync(
            IHttpRequest request);

        System.Threading.Tasks.Task<IWebResponse>
        ExecuteMethodTaskAsync(
            IHttpRequest request,
            System.Threading.CancellationToken token);
    }

    /// <summary>
    /// Values are read and written as float, addressed by an integer index.
    /// </summary>
    public interface IVariableStore {
        void
        SetVariable(
            int index,
            float value);

        float
        GetVariable(
            int index);

        int
        GetVariableCount();
    }

    /// <summary>
    /// Pack = 1 with three uint fields gives a 12-byte layout, with Major, Minor and Build in that
    /// order.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct VersionInfo {
        public uint
        Major;

        public uint
        Minor;

        public uint
        Build;
    }

    /// <summary>
    /// Include is 0, so a HasFlag test against it always succeeds. Test with Ignore (1) or Populate
    /// (2) instead; IgnoreAndPopulate (3) sets both.
    /// </summary>
    [Flags]
    internal enum PopulateMode {
        Include = 0,

        Ignore = 1,

        Populate = 2,

        IgnoreAndPopulate = Ignore | Populate
    }

    /// <summary>
    /// The underlying type is uint, and every member is one bit from 0x01 to 0x400, so values OR
    /// together. No member is zero.
    /// </summary>
    [Flags]
    internal enum MemoryProtection : uint {
        NoAccess = (uint)0x01,

        Readonly = (uint)0x02,

        ReadWrite = (uint)0x04,

        WriteCopy = (uint)0x08,

        Execute = (uint)0x10,

        ExecuteRead = (uint)0x20,

        ExecuteReadWrite = (uint)0x40,

        ExecuteWriteCopy = (uint)0x80,

        Guard = (uint)0x100,

        NoCache = (uint)0x200,

        WriteCombine = (uint)0x400,
    }

    ///<summary>
    ///SimVar Access Source
    ///</summary>
    public enum SimulatorKind {
        ///<summary>
        ///Microsoft Flight Simulator, which can also be 
        ///in connect mode (for a different client)
        ///</summary>
        MSFS,

        ///<summary>
        ///X-Plane
        ///</summary>
        XPlane,

        ///<summary>
        ///Embedded in Galberia instance
        ///</summary>
        Embedded,

        ///<summary>
        ///Microsoft SimConnect based client
        ///</summary>
        SimConnect,
    }

    /// <summary>
    /// Error is 0, so it is the default value.
    /// </summary>
    internal enum ErrorHandlingMode {
        Error,

        Ignore,

        Serialize
    }

    /// <summary>
    /// out T makes the interface covariant, so an ICountableSequence&lt;string&gt; can be used
    /// where an ICountableSequence&lt;object&gt; is expected.
    /// </summary>
    internal interface
    ICountableSequence<out T> :
    System.Collections.Generic.IEnumerable<T>
    {
        int
        ItemCount { get; }
    }

    /// <summary>
    /// Pack = 1 places Data directly after ParamType, with no padding.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(
        System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct AtcParameterEntry {
        public AtcParamType
        ParamType;

        public AtcParameterData
        Data;
    }

    /// <summary>
    /// Unlike MemberInvoker, this delegate takes no separate target and returns object.
    /// </summary>
    internal 
    delegate 
    object
    ObjectInvoker<T>(
        params object[] args);
}
