/*
 * Declares contracts and plain data shapes that have no method bodies: interfaces for an HTTP API
 * client, a drawing surface, hardware output, panels and small codecs; enums for modes and kinds;
 * two eight-byte packet header structs; a marshalable device record; and constant tables. Nothing
 * here holds state or runs logic, so behavior, call order and error handling all live in the
 * implementing types. Several enums rely on implicit numbering or on bit values, so adding,
 * removing or reordering members changes the numbers that stored or exchanged values map to.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

using BeldaLor;
using CyvoTor;
using RestSharp;

namespace App.Diagnostics
{
    /// <summary>
    /// HTTP client contract whose ForResource, AddHandler, WithBaseUrl and Clone return IApiClient,
    /// so configuration calls can be chained and a configured copy taken before changes.
    /// </summary>
    internal interface IApiClient
    {
        IApiClient ForResource(IResourceSource source);
        /// <summary>
        /// Callback overloads return an ApiResponse and also hand the callback both the result and
        /// an ApiResponse; the Method overloads choose the HTTP verb through the RestSharp enum.
        /// </summary>
        ApiResponse ExecuteAsync(IApiRequest request, global::System.Action<IResponseResult, ApiResponse> callback);
        ApiResponse ExecuteAsync<T>(IApiRequest request, global::System.Action<IResponseResult<T>, ApiResponse> callback);
        ApiResponse ExecuteAsync(IApiRequest request, global::System.Action<IResponseResult, ApiResponse> callback, Method method);
        ApiResponse ExecuteAsync<T>(IApiRequest request, global::System.Action<IResponseResult<T>, ApiResponse> callback, Method method);
        IResponseResult<T> Deserialize<T>(IResponseResult response);
        IResponseResult Execute(IApiRequest request);
        IResponseResult Execute(IApiRequest request, Method method);
        /// <summary>
        /// The new() constraint forces T to have a public parameterless constructor at compile
        /// time; Deserialize&lt;T&gt; and the task-based generic overloads carry no such
        /// constraint.
        /// </summary>
        IResponseResult<T> Execute<T>(IApiRequest request) where T : new();
        IResponseResult<T> Execute<T>(IApiRequest request, Method method) where T : new();
        byte[] DownloadData(IApiRequest request);
        /// <summary>
        /// The overload with throwOnError lets the caller choose whether a failed download throws;
        /// the one-argument form leaves that to the implementation.
        /// </summary>
        byte[] DownloadData(IApiRequest request, bool throwOnError);
        global::System.Uri BuildUri(IApiRequest request);
        string BuildUrl(IApiRequest request);
        /// <summary>
        /// Unlike the Method-enum overloads, these take the HTTP verb as a string, so a misspelled
        /// verb is not caught by the compiler.
        /// </summary>
        ApiResponse ExecuteBody(IApiRequest request, global::System.Action<IResponseResult, ApiResponse> callback, string httpMethod);
        ApiResponse ExecuteText(IApiRequest request, global::System.Action<IResponseResult, ApiResponse> callback, string httpMethod);
        ApiResponse ExecuteBody<T>(IApiRequest request, global::System.Action<IResponseResult<T>, ApiResponse> callback, string httpMethod);
        ApiResponse ExecuteText<T>(IApiRequest request, global::System.Action<IResponseResult<T>, ApiResponse> callback, string httpMethod);
        /// <summary>
        /// Gives callers direct access to each underlying HttpWebRequest, for settings that the
        /// request object does not expose.
        /// </summary>
        void ConfigureHttp(global::System.Action<HttpWebRequest> configure);
        IApiClient AddHandler(string contentType, IDeserializer deserializer);
        IApiClient WithBaseUrl(string baseUrl);
        IApiClient Clone();
        IResponseResult Get(IApiRequest request, string httpMethod);
        IResponseResult Post(IApiRequest request, string httpMethod);
        IResponseResult<T> Get<T>(IApiRequest request, string httpMethod) where T : new();
        IResponseResult<T> Post<T>(IApiRequest request, string httpMethod) where T : new();
        /// <summary>
        /// Task-based overloads come in plain, CancellationToken and Method forms, with Get and
        /// Post variants that fix the verb.
        /// </summary>
        global::System.Threading.Tasks.Task<IResponseResult<T>> ExecuteTaskAsync<T>(IApiRequest request, global::System.Threading.CancellationToken token);
        global::System.Threading.Tasks.Task<IResponseResult<T>> ExecuteTaskAsync<T>(IApiRequest request, Method method);
        global::System.Threading.Tasks.Task<IResponseResult<T>> ExecuteTaskAsync<T>(IApiRequest request);
        global::System.Threading.Tasks.Task<IResponseResult<T>> ExecuteGetTaskAsync<T>(IApiRequest request);
        global::System.Threading.Tasks.Task<IResponseResult<T>> ExecuteGetTaskAsync<T>(IApiRequest request, global::System.Threading.CancellationToken token);
        global::System.Threading.Tasks.Task<IResponseResult<T>> ExecutePostTaskAsync<T>(IApiRequest request);
        global::System.Threading.Tasks.Task<IResponseResult<T>> ExecutePostTaskAsync<T>(IApiRequest request, global::System.Threading.CancellationToken token);
        global::System.Threading.Tasks.Task<IResponseResult> ExecuteTaskAsync(IApiRequest request, global::System.Threading.CancellationToken token);
        global::System.Threading.Tasks.Task<IResponseResult> ExecuteTaskAsync(IApiRequest request, global::System.Threading.CancellationToken token, Method method);
        global::System.Threading.Tasks.Task<IResponseResult> ExecuteTaskAsync(IApiRequest request);
        global::System.Threading.Tasks.Task<IResponseResult> ExecuteGetTaskAsync(IApiRequest request);
        global::System.Threading.Tasks.Task<IResponseResult> ExecuteGetTaskAsync(IApiRequest request, global::System.Threading.CancellationToken token);
        global::System.Threading.Tasks.Task<IResponseResult> ExecutePostTaskAsync(IApiRequest request);
        global::System.Threading.Tasks.Task<IResponseResult> ExecutePostTaskAsync(IApiRequest request, global::System.Threading.CancellationToken token);
    }

    /// <summary>
    /// Eight bytes of fields in declaration order: two one-byte kinds, two ushorts and two one-byte
    /// endpoints.
    /// </summary>
    internal struct PacketHeader2
    {
        public byte Kind;
        public byte SubKind;
        /// <summary>
        /// As a ushort, Length ranges from 0 to 65535.
        /// </summary>
        public ushort Length;
        public ushort Sequence;
        public byte Source;
        public byte Target;
    }

    /// <summary>
    /// Members take the implicit values 0 through 7 in declaration order, so any ordinal comparison
    /// or stored number depends on this order.
    /// </summary>
    internal enum FlightPhase
    {
        PreFlight,
        Takeoff,
        Climb,
        Cruise,
        Descent,
        Approach,
        GA,
        Done
    }

    /// <summary>
    /// Pack = 1 fixes the field offsets at 0, 1, 2, 4, 6 and 7 with no padding, giving an
    /// eight-byte layout that matches PacketHeader2 field for field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedPacketHeader
    {
        public byte Kind;
        public byte SubKind;
        public ushort Length;
        public ushort Sequence;
        public byte Source;
        public byte Target;
    }

    internal interface ITimestampFormatter
    {
        Timestamp ToTimestamp(DateTime time);
    }

    /// <summary>
    /// Auto is 0, so default(ReuseMode) and an unset field both mean Auto.
    /// </summary>
    public enum ReuseMode
    {
        Auto,
        Reuse,
        Replace
    }

    internal interface IValueHolder
    {
        /// <summary>
        /// The notify flag lets a caller store a value without triggering whatever notification the
        /// implementation raises.
        /// </summary>
        void SetValue(StateValue2 value, bool notify);
        StateValue2 GetValue();
    }

    internal enum ConfigFormat
    {
        GENERIC_V2,
        AWS,
        RDOnly,
    }

    internal enum UpsertMode
    {
        AddOnly,
        AddOrUpdate,
    }

    internal interface IStringCodec
    {
        string Encode(string value);
        string Decode(string value);
    }

    /// <summary>
    /// Property name keys kept as compile-time constants, so every lookup uses the same spelling.
    /// </summary>
    internal static class CpuInfoProperties
    {
        internal const string LogicalProcessorCountProperty = "NumberOfLogicalProcessors";
        internal const string CoreCountProperty = "NumberOfCores";
        internal const string NameProperty = "Name";
        internal const string MaxClockSpeedProperty = "MaxClockSpeed";
    }

    /// <summary>
    /// UpdatedContent is 6, which is ModifyExistingContent (2) plus the unnamed bit 4, so
    /// HasFlag(ModifyExistingContent) is true for UpdatedContent but not the reverse.
    /// </summary>
    [Flags]
    internal enum AccessRights
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }

    /// <summary>
    /// Each named system has its own bit, so values can be combined with | and tested with HasFlag;
    /// None is 0.
    /// </summary>
    [Flags]
    internal enum ZipHostSystem
    {
        None = 0,
        DOS = 1,
        Windows = 2,
        Unix = 4,
        InfoZip1 = 8
    }

    internal interface IChainable
    {
        IChainable Chain(IChainable next);
    }

    internal static class ZlibConstants
    {
        /// <summary>
        /// These match zlib conventions: 15 window bits means a 2^15 = 32768-byte window, and the Z
        /// values mirror zlib's return codes, where 0 is success and negatives are errors.
        /// </summary>
        public const int WindowBitsMax = 15;
        public const int WindowBitsDefault = 15;
        public const int ZOk = 0;
        public const int ZStreamEnd = 1;
        public const int ZNeedDict = 2;
        public const int ZStreamError = -2;
        public const int ZDataError = -3;
        public const int ZBufError = -5;
        /// <summary>
        /// Default working buffer is 16384 bytes (16 KiB); 1024 is the smallest allowed size.
        /// </summary>
        public const int WorkingBufferSizeDefault = 16384;
        public const int WorkingBufferSizeMin = 1024;
    }

    internal interface IRefreshable2
    {
        void Refresh();
    }

    /// <summary>
    /// Field order is the marshaled layout, so inserting or moving a field shifts every later
    /// offset, including the two strings.
    /// </summary>
    internal struct DeviceInfoRecord
    {
        public int Value1;

        public int Value2;

        public int Value3;

        public int Value4;

        public int Value5;

        public int Value6;

        public int Value7;

        public int Value8;

        public int Value9;

        public int Value10;

        public int Value11;

        public int Value12;

        public int Value13;

        public int Value14;

        public int Value15;

        public int Value16;

        public int Value17;

        public int Value18;

        public int Value19;

        public int Value20;

        public int Value21;

        /// <summary>
        /// ByValTStr with SizeConst = 5 marshals as five inline characters including the
        /// terminating null, so at most four characters survive and longer strings are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public string ShortCode;

        /// <summary>
        /// Nine inline characters including the null terminator, so Label holds at most eight
        /// characters.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
        public string Label;

        /// <summary>
        /// These two ints follow the inline strings, so their offsets depend on the marshaled sizes
        /// of ShortCode and Label.
        /// </summary>
        public int Value22;

        public int Value23;
    }

    /// <summary>
    /// Drawing surface contract covering shapes, images, text, transform and clip state, scene
    /// bracketing and offscreen layers; as an IDisposable, each instance must be disposed by
    /// whoever owns it.
    /// </summary>
    internal interface IGraphicsContext : IDisposable
    {
        void SetTarget(RenderTarget target);
        void DrawGradient(Canvas canvas, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void DrawPolygon(Canvas canvas, PointValue[] points, float tension);
        void DrawRectangle(Canvas canvas, float x, float y, float width, float height);
        void DrawImage(Image image, global::System.Drawing.Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, ImageAttributes attributes, float opacity);
        void DrawImage(Image image, global::System.Drawing.Rectangle destination, global::System.Drawing.RectangleF source, ImageAttributes attributes);
        void DrawImage(Image image, float x, float y);
        void DrawImage(Image image, int x, int y, int width, int height);
        void DrawImage(Image image, global::System.Drawing.Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageAttributes attributes);
        void DrawImage(Image image, global::System.Drawing.RectangleF destination, global::System.Drawing.RectangleF source, ImageAttributes attributes);
        void FillRectangle(Canvas canvas, float x, float y, float width, float height);
        void DrawPoints(Canvas canvas, PointValue[] points);
        void DrawPath(Canvas canvas, Pen path);
        void FillPolygon(Canvas canvas, PointValue[] points);
        void FillEllipse(Canvas canvas, float x, float y, float width, float height);
        /// <summary>
        /// clip defaults to false, so callers that omit it get that setting.
        /// </summary>
        void DrawString(string text, TextFont font, Brush brush, global::System.Drawing.RectangleF layout, TextFormat format, bool clip = false);
        void FillRect(Brush brush, float x, float y, float width, float height);
        void StrokePath(Brush brush, Pen path);
        void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void FillPolygonBrush(Brush brush, PointValue[] points);
        void FillEllipseBrush(Brush brush, float x, float y, float width, float height);
        bool IsVisible(float x, float y, float width, float height);
        TextMetrics MeasureText(string text, TextFont font, TextFormat format);
        void Save();
        void Restore();
        void SetState(GraphicsState state);
        void SetRotation(float angle);
        GraphicsState SaveState();
        void Translate(float dx, float dy);
        void SetClip(global::System.Drawing.Rectangle rectangle, FillOptions mode);
        void SetClip(global::System.Drawing.RectangleF rectangle, FillOptions mode);
        void SetClip(Pen path, FillOptions mode);
        void Scale(float scaleX, float scaleY);
        float GetFontHeight(TextFont font);
        global::System.Drawing.RectangleF MeasureTextBounds(string text, TextFont font, global::System.Drawing.RectangleF layout, TextFormat format);
        void ClipRectangle(global::System.Drawing.Rectangle rectangle);
        void ResetClip();
        void BeginScene();
        void EndScene();
        Image LoadImage(global::System.Drawing.Bitmap bitmap);
        void ReleaseImage(Image image);
        /// <summary>
        /// These overloads draw from another IGraphicsContext; IsCompatible lets a caller check a
        /// pairing before it composites one context onto another.
        /// </summary>
        void DrawImage(IGraphicsContext source, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageAttributes attributes, float opacity);
        void DrawImage(IGraphicsContext source, float x, float y);
        IGraphicsContext CreateLayer(int width, int height);
        bool IsCompatible(IGraphicsContext other);
    }

    /// <summary>
    /// Default has no initializer and so takes 0, the same value as Never; the two compare equal,
    /// and a switch cannot list both as separate cases.
    /// </summary>
    internal enum ConnectionPolicy
    {
        Default,
        Never = 0,
        AsNecessary = 1,
        Always = 2,
    }

    internal enum DeviceKind
    {
        USBDevice,
        NetworkDevice
    }

    /// <summary>
    /// None is 0, so an uninitialized SerializationKind reads as None; the rest follow in
    /// declaration order.
    /// </summary>
    internal enum SerializationKind
    {
        None,
        Object,
        Array,
        Primitive,
        String,
        Dictionary,
        Dynamic,
        Serializable,
        Linq,
    }

    /// <summary>
    /// The single member is 0, so default(LegacyMode) is Default.
    /// </summary>
    internal enum LegacyMode
    {
        Default,
    }

    /// <summary>
    /// Values rise with severity (Info 0, Warning 1, Error 2), so a numeric comparison orders
    /// messages by seriousness.
    /// </summary>
    internal enum MessageSeverity
    {
        Info,
        Warning,
        Error,
    }

    internal interface ISubscriber
    {
        void Attach(IPacketHandler handler);
        void Detach(IPacketHandler handler);
    }

    internal interface IDeserializer
    {
        T Deserialize<T>(IResponseResult response);
    }

    internal interface IMemberFilter
    {
        bool Include(global::System.Reflection.MemberInfo member);
    }

    /// <summary>
    /// None takes 0 implicitly, and each operation has an explicit value from 1 to 12, so those
    /// numbers stay fixed if members are reordered.
    /// </summary>
    internal enum PathOperation
    {
        None,
        AddArc = 1,
        AddCurve = 2,
        AddEllipse = 3,
        AddLine = 4,
        AddLines = 5,
        AddPath = 6,
        AddPie = 7,
        AddPolygon = 8,
        AddRectangle = 9,
        CloseFigure = 10,
        StartFigure = 11,
        Transform = 12,
    }

    internal enum PersistenceTarget
    {
        None,
        ToFile,
        ToRegistry,
        FromAssembly,
    }

    /// <summary>
    /// Objects and Arrays are separate bits; All is their union, 0x1 | 0x2 = 0x3.
    /// </summary>
    [Flags]
    public enum ReferenceScope
    {
        None = 0x0,
        Objects = 0x1,
        Arrays = 0x2,
        All = 0x3
    }

    internal interface ITypeConverter
    {
        bool CanConvert(Type type);
        object Convert(object value);
    }

    internal interface IHardwareOutput
    {
        void SetRange(CyvoTor.HardwareAddress first, CyvoTor.HardwareAddress second, double value);
        void Commit();
        void SetState(CyvoTor.HardwareAddress address, int state);
    }

    internal interface IPanelModel
    {
        global::System.Windows.Forms.TreeNode CreateTreeNode();
        global::System.Collections.Generic.IEnumerable<string> GetPanelNames();
        bool IsEnabled();
        void UpdateIndicators(global::System.Collections.Generic.Dictionary<BeldaLor.IndicatorColor, int[]> indicators);
        void SetEnabled(bool enabled);
        void SetHardwareState(CyvoTor.HardwareAddress address, bool state, bool force);
        void SetVisible(bool visible);
        void Reset();
        void Initialize();
        void Close();
    }

    /// <summary>
    /// Produces a T on demand with no arguments, for callers that defer creating a value.
    /// </summary>
    internal delegate T ValueFactory<T>();

    internal enum BrushKind
    {
        None,
        Solid,
        Hatch,
        Texture,
    }

    /// <summary>
    /// Combines naming and deserialization with BuildKey, which turns a ResourceKey into a string
    /// key.
    /// </summary>
    internal interface IResourceSource : IObjectNamer, IDeserializer
    {
        string BuildKey(ResourceKey key);
    }

    internal interface ILifecycle
    {
        void Start();
        void SetSpeed(int speed);
    }

    /// <summary>
    /// Replace is 0, so an unset DuplicateHandling means Replace, not Ignore or Error.
    /// </summary>
    public enum DuplicateHandling
    {
        Replace,
        Ignore,
        Error,
    }
}
