namespace DictionaryViews
{
    internal delegate void SerializationCallback(object o, System.Runtime.Serialization.StreamingContext context);
    internal delegate System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<object, object>> MemberEnumerator(object o);
    internal interface IEnumeratorProvider<out TItem, TEnumerator> where TEnumerator : struct, IStepEnumerator<TItem>
    {
        TEnumerator CreateEnumerator();
    }
    internal enum RequestParameterType
    {
        Cookie,
        GetOrPost,
        UrlSegment,
        HttpHeader,
        RequestBody,
        QueryString,
        QueryStringWithoutEncode
    }
    [System.Flags]
    internal enum MemberScope
    {
        Default = 1,
        Itself = 1,
        Members = 2,
        WithMembers = 3
    }
    internal interface ITypeResolver
    {
        System.Type ResolveType(string assemblyName, string typeName);
        void SplitTypeName(System.Type type, out string assemblyName, out string typeName);
    }
    internal delegate object ObjectConstructor<T>(params object[] args);
    internal enum CameraCommand
    {
        ChaseViewDistanceAdd,
        ChaseViewDistanceSub,
        ChaseViewNext,
        ChaseViewPrev,
        ChaseViewToggle,
        EyepointBack,
        EyepointDown,
        EyepointForward,
        EyepointLeft,
        EyepointReset,
        EyepointRight,
        EyepointUp,
        PanDown,
        PanLeft,
        PanLeftDown,
        PanLeftUp,
        PanReset,
        PanResetCockpit,
        PanRight,
        PanRightDown,
        PanRightUp,
        PanTiltLeft,
        PanTiltRight,
        PanUp,
        ViewCockpitForward,
        ViewDown,
        ViewForward,
        ViewForwardLeft,
        ViewForwardLeftUp,
        ViewForwardRight,
        ViewForwardRightUp,
        ViewForwardUp,
        ViewLeft,
        ViewLeftUp,
        ViewMode,
        ViewModeRev,
        ViewRear,
        ViewRearLeft,
        ViewRearLeftUp,
        ViewRearRight,
        ViewRearRightUp,
        ViewRearUp,
        ViewReset,
        ViewRight,
        ViewRightUp,
        ViewUp,
        ViewVirtualCockpitForward,
        ZoomIn,
        ZoomMinus,
        ZoomOut,
        ZoomOutFine
    }
    internal enum SetOperation
    {
        Replace,
        Intersect,
        Union,
        Xor,
        Exclude,
        Complement
    }
    internal enum TargetPlatform
    {
        AnyCpu,
        X86,
        X64,
        Arm,
        Arm64
    }
    [System.Flags]
    internal enum DefaultValueMode
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        IgnoreAndPopulate = 3
    }
    internal interface INameFormatter
    {
        string FormatName(object value);
    }
    internal struct TypeCodes
    {
        public const string StringCode = "s";
        public const string UnsignedCode = "u";
    }
    internal interface IApiResponse
    {
        IRequestBuilder Request { get; set; }
        string Body { get; set; }
        long ByteCount { get; set; }
        string Encoding { get; set; }
        string MediaType { get; set; }
        System.Net.HttpStatusCode StatusCode { get; set; }
        bool IsSuccessful { get; }
        string ErrorText { get; set; }
        byte[] RawBytes { get; set; }
        System.Uri ResponseUri { get; set; }
        string ServerName { get; set; }
        System.Collections.Generic.IList<ResponseCookie> Cookies { get; }
        System.Collections.Generic.IList<HeaderParameter> Headers { get; }
        ResponseStatus ResponseStatus { get; set; }
        string StatusText { get; set; }
        System.Exception ErrorException { get; set; }
        System.Version ProtocolVersion { get; set; }
    }
    internal interface IItemWriter
    {
        void SetItem(ItemSlot slot, int index);
        void Append(ItemSlot slot);
    }
    internal interface ValueLookupTable<TKey, TValue>
    {
        bool Matches(TValue value);
    }
    internal delegate void MemberValueCallback(object o, string key, object value);
    internal enum StringAlignmentKind
    {
        Near,
        Center,
        Far
    }
    internal interface ITimestampSource
    {
        long GetTimestamp();
    }
    internal enum ConditionKind
    {
        IS_TRUE,
        IS_FALSE,
        IS_NULL,
        IS_NOT_NULL
    }
    internal enum DateFormatStyle
    {
        IsoDateFormat,
        MicrosoftDateFormat
    }
    internal enum NameCaseStyle
    {
        AsIs,
        CamelCase,
        LowerCase,
        PascalCase
    }
    internal enum StartupState
    {
        ColdAndDark,
        Ready,
        ApuStarted
    }
    internal interface ITypeDescriptorProvider
    {
        TypeDescriptor GetDescriptor(System.Type type);
    }
    internal enum SimulatorPlatform
    {
        MSFS,
        XPlane,
        Embedded,
        SimConnect
    }
    internal delegate void ArmedFailureCallback(ArmedFailureInfo armedFailure);
    internal interface IRequestBuilder
    {
        IRequestBuilder AddFile(string name, string path, string contentType = null);
        IRequestBuilder AddFile(string name, byte[] bytes, string fileName, string contentType = null);
        IRequestBuilder AddFile(string name, System.Action<System.IO.Stream> writer, string fileName, long contentLength, string contentType = null);
        IRequestBuilder AddCompressedFile(string name, byte[] bytes, string fileName, string contentType = "application/x-gzip");
        IRequestBuilder AddObject(object obj, string prefix);
        IRequestBuilder AddObject(object obj);
        IRequestBuilder AddJsonBody(object obj);
        IRequestBuilder AddXmlBody(object obj);
        IRequestBuilder AddXmlBody(object obj, string xmlNamespace);
        IRequestBuilder RemoveParameter(object obj, params string[] names);
        IRequestBuilder RemoveParameter(object obj);
        IRequestBuilder AddParameter(HeaderParameter parameter);
        IRequestBuilder AddParameter(string name, object value);
        IRequestBuilder AddParameter(string name, object value, RequestParameterType type);
        IRequestBuilder AddParameter(string name, object value, string contentType, RequestParameterType type);
        IRequestBuilder AddOrUpdateParameter(HeaderParameter parameter);
        IRequestBuilder AddOrUpdateParameter(string name, object value);
        IRequestBuilder AddOrUpdateParameter(string name, object value, RequestParameterType type);
        IRequestBuilder AddOrUpdateParameter(string name, object value, string contentType, RequestParameterType type);
        IRequestBuilder AddHeaderLine(string name, string value);
        IRequestBuilder SetTextValue(string name, string value);
        IRequestBuilder SetCredentials(string userName, string password);
        IRequestBuilder SetProxy(string host, string port);
        IRequestBuilder SetProxy(string host, string port, bool bypassOnLocal);
        IRequestBuilder SetDecompression(System.Net.DecompressionMethods methods);
        void ResetRequest();
    }
    [System.Flags]
    internal enum MemoryProtection : uint
    {
        NoAccess = 1,
        Readonly = 2,
        ReadWrite = 4,
        WriteCopy = 8,
        Execute = 16,
        ExecuteRead = 32,
        ExecuteReadWrite = 64,
        ExecuteWriteCopy = 128,
        Guard = 256,
        NoCache = 512,
        WriteCombine = 1024
    }
    internal interface INamed
    {
        string Name { get; }
    }
    [System.CodeDom.Compiler.GeneratedCode("simple-json", "1.0.0")]
    internal interface IObjectConverter
    {
        bool TryDeserialize(object value, out object result);
        object Deserialize(object value, System.Type type);
    }
    internal interface IComparerProvider<in T>
    {
        System.Collections.Generic.IComparer<T> Comparer { get; }
    }
    internal enum AudioOutput
    {
        None,
        Headset,
        Speaker,
        VHF1,
        VHF2
    }
    internal enum ConstructionPolicy
    {
        Default = 0,
        AllowNonPublicDefaultConstructor
    }
    internal interface IDisplayInfo
    {
        string Title { get; }
        bool IsEnabled { get; }
        string Description { get; }
    }
    internal enum ReferenceMode
    {
        Include,
        Ignore
    }
    internal enum AircraftVariant
    {
        Pure,
        FSExtended,
        GalbeRiaExtended
    }
    internal interface IStatusListener
    {
        void Notify(CallbackArgs args);
    }
    internal interface IExtendedList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        ItemSequence<TResult> Map<TResult>(System.Func<T, TResult> selector);
        void ForEach(System.Action<T> action);
        ItemSequence<T> GetRange(int index, int count);
        void CopyFrom(T[] array);
        void CopyTo(T[] array, int arrayIndex);
        void CopyFrom(int index, T[] array, int arrayIndex, int count);
        bool Exists(System.Predicate<T> match);
        T Find(System.Predicate<T> match);
        ItemSequence<T> FindAll(System.Predicate<T> match);
        int FindIndex(System.Predicate<T> match);
        int FindIndex(int startIndex, System.Predicate<T> match);
        int FindIndex(int startIndex, int count, System.Predicate<T> match);
        T FindLast(System.Predicate<T> match);
        int FindLastIndex(System.Predicate<T> match);
        int FindLastIndex(int startIndex, System.Predicate<T> match);
        int FindLastIndex(int startIndex, int count, System.Predicate<T> match);
        bool TrueForAll(System.Predicate<T> match);
        int BinarySearch(T item);
        int BinarySearch(T item, System.Collections.Generic.IComparer<T> comparer);
        int BinarySearch(int index, int count, T item, System.Collections.Generic.IComparer<T> comparer);
    }
    internal enum ParseResult
    {
        None,
        Success,
        Overflow,
        Invalid
    }
    internal enum MergeStrategy
    {
        Concat,
        Union,
        Replace,
        Merge
    }
    internal enum ObjectReuseMode
    {
        Auto,
        Reuse,
        Replace
    }
    internal enum StringEscapeMode
    {
        Default,
        EscapeNonAscii,
        EscapeHtml
    }
    internal enum ErrorPolicy2
    {
        Ignore,
        Error
    }
    internal interface IWindowFactory
    {
        void CreateWindow<TForm>(string key) where TForm : System.Windows.Forms.Form, new();
        void CreateWindow<TForm>(string key, System.Func<TForm> factory) where TForm : System.Windows.Forms.Form;
    }
    internal interface IAttributeProvider
    {
        System.Collections.Generic.IList<System.Attribute> GetAttributes(bool inherit);
        System.Collections.Generic.IList<System.Attribute> GetAttributes(System.Type attributeType, bool inherit);
    }
    internal interface IArrayHolder
    {
        System.Array Items { get; }
    }
    internal enum MetadataHandling
    {
        Ignore,
        Load
    }
    internal enum GraphicsCommand
    {
        None,
        BeginControl,
        EndControl,
        Clear,
        DrawArc,
        DrawEllipse,
        DrawImage,
        DrawLine,
        DrawLines,
        DrawPath,
        DrawRectangle,
        DrawString,
        FillEllipse,
        FillPath,
        FillPie,
        FillPolygon,
        FillRectangle,
        ResetClip,
        ResetTransform,
        Restore,
        RotateTransform,
        Save,
        ScaleTransform,
        SetClip,
        TranslateTransform,
        SetTextRenderingHint,
        SetSmoothingMode,
        SetPixelOffsetMode,
        SetInterpolationMode,
        SetCompositingQuality,
        SetCompositingMode
    }
    internal enum ResponseStatus
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted
    }
    internal interface IPersistentList<T> : System.Collections.Generic.IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        IPersistentList<T> Clone();
        int FindPosition(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> comparer);
        int FindLastPosition(T item, int index, int count, System.Collections.Generic.IEqualityComparer<T> comparer);
        IPersistentList<T> Append(T item);
        IPersistentList<T> AppendRange(System.Collections.Generic.IEnumerable<T> items);
        IPersistentList<T> Insert(int index, T item);
        IPersistentList<T> InsertRange(int index, System.Collections.Generic.IEnumerable<T> items);
        IPersistentList<T> Remove(T item, System.Collections.Generic.IEqualityComparer<T> comparer);
        IPersistentList<T> RemoveAll(System.Predicate<T> match);
        IPersistentList<T> Exclude(System.Collections.Generic.IEnumerable<T> items, System.Collections.Generic.IEqualityComparer<T> comparer);
        IPersistentList<T> RemoveRange(int index, int count);
        IPersistentList<T> RemoveAt(int index);
        IPersistentList<T> SetItem(int index, T item);
        IPersistentList<T> Replace(T oldValue, T newValue, System.Collections.Generic.IEqualityComparer<T> comparer);
    }
    internal interface ICombinable
    {
        ICombinable Combine(ICombinable other);
    }
    internal interface IStepEnumerator<T>
    {
        T Current { get; }
        bool MoveNext();
    }
    internal enum DuplicateKeyPolicy
    {
        Replace,
        Ignore,
        Error
    }
    internal interface INameResolver
    {
        bool HasEntry(string name);
        string ResolveName(AircraftVariant variant);
    }
    internal interface IAsyncExecutor<in TRequest, TResult> where TRequest : IResultBase<TResult>
    {
        System.Threading.Tasks.Task<TResult> ExecuteAsync(TRequest request, System.Threading.CancellationToken cancellationToken);
    }
    internal interface IContentReader
    {
        T ReadContent<T>(IApiResponse response);
    }
    [System.Flags]
    internal enum FontStyleFlags
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }
    internal enum FsuipcErrorCode
    {
        FSUIPC_ERR_OK,
        FSUIPC_ERR_OPEN,
        FSUIPC_ERR_NOFS,
        FSUIPC_ERR_REGMSG,
        FSUIPC_ERR_ATOM,
        FSUIPC_ERR_MAP,
        FSUIPC_ERR_VIEW,
        FSUIPC_ERR_VERSION,
        FSUIPC_ERR_WRONGFS,
        FSUIPC_ERR_NOTOPEN,
        FSUIPC_ERR_NODATA,
        FSUIPC_ERR_TIMEOUT,
        FSUIPC_ERR_SENDMSG,
        FSUIPC_ERR_DATA,
        FSUIPC_ERR_RUNNING,
        FSUIPC_ERR_SIZE,
        FSUIPC_ERR_WRITE_OVERFLOW = 999,
        FSUIPC_KEY_SLOTS_FULL = 65536,
        FSUIPC_BUTTON_SLOTS_FULL,
        FSUIPC_PARENT_MENU_NOT_FOUND,
        FSUIPC_TYPE_NOT_SUPPORTED,
        FSUIPC_WRITE_OFFSET_NEVER_READ
    }
    internal interface IMemberAccessor
    {
        object GetMember(object target, string name);
        string GetKey(object target, object member);
        bool Compare(object left, object right);
        void SetMember(object target, string name, object value);
    }
    internal static class ThreadCaches
    {
        [System.ThreadStatic]
        internal static System.Collections.Generic.Dictionary<System.Type, object> TypeInstances;
    }
    internal enum TimeZoneKind
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }
    [System.Flags]
    internal enum MergeMode
    {
        Ignore = 0,
        Merge = 1
    }
    [System.Flags]
    internal enum SectionAccess : uint
    {
        StandardRights = 983040u,
        Query = 1u,
        MapWrite = 2u,
        MapRead = 4u,
        MapExecute = 8u,
        SectionExtendSize = 16u
    }
    internal delegate T ValueFactory<T>();
    internal enum JsonFormatting
    {
        None,
        Indented
    }
}
