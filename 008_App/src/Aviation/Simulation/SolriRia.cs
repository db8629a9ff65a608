/*
 * Declares the shared vocabulary of the simulation layer: a drawing-surface contract, numbered
 * command and path enums, fixed-layout interop structs, and small collection, serialization and
 * parsing interfaces. No member here has a body, so behaviour lives in implementing types. What
 * these declarations do fix is names, numeric values and byte layouts that any implementation or
 * marshalled block has to match. The explicit-layout records place a header at offset 0 and a
 * status block at offset 6, then packed fields whose offsets end exactly at the declared size. The
 * sequential structs use Pack = 1, so their fields sit back to back with no padding.
 */
namespace Aviation.Simulation
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    /// <summary>
    /// Abstracts a drawing target whose transform and clip calls affect later draw calls. Images
    /// travel as BitmapHandle values, and another MessageArgs can itself be drawn as an image. It
    /// implements IDisposable, so a surface obtained from CreateSurface has a Dispose to call once
    /// it is no longer used.
    /// </summary>
    internal interface MessageArgs : System.IDisposable
    {
        void ApplyState(RenderState state);

        void DrawArc(RenderPen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void DrawCurve(RenderPen pen, RenderPoint[] points, float tension);

        void DrawEllipse(RenderPen pen, float x, float y, float width, float height);

        /// <summary>
        /// The DrawImage overloads differ in how the source region is given: integer fields with an
        /// opacity here, a RectangleF, or float fields. Each rectangle form also takes a
        /// MeasureUnit.
        /// </summary>
        void DrawImage(BitmapHandle image, System.Drawing.Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, MeasureUnit unit, float opacity);

        void DrawImage(BitmapHandle image, System.Drawing.Rectangle destination, System.Drawing.RectangleF source, MeasureUnit unit);

        void DrawImage(BitmapHandle image, float x, float y);

        void DrawImage(BitmapHandle image, int x, int y, int width, int height);

        void DrawImage(BitmapHandle image, System.Drawing.Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, MeasureUnit unit);

        void DrawImage(BitmapHandle image, System.Drawing.RectangleF destination, System.Drawing.RectangleF source, MeasureUnit unit);

        /// <summary>
        /// This FillEllipse takes a RenderPen while the other takes a RenderBrush, so overload
        /// resolution picks by the type of the first argument. FillPolygon is split the same way.
        /// </summary>
        void FillEllipse(RenderPen pen, float x, float y, float width, float height);

        void DrawLines(RenderPen pen, RenderPoint[] points);

        void DrawPath(RenderPen pen, RenderPath path);

        void FillPolygon(RenderPen pen, RenderPoint[] points);

        void DrawRectangle(RenderPen pen, float x, float y, float width, float height);

        /// <summary>
        /// exact defaults to false. Optional defaults are compiled into each call site, so changing
        /// this value only reaches callers once they are rebuilt.
        /// </summary>
        void DrawString(string text, RenderFont font, RenderBrush brush, System.Drawing.RectangleF layout, TextFormat format, bool exact = 
        false);

        void FillRectangle(RenderBrush brush, float x, float y, float width, float height);

        void FillPathWithBrush(RenderBrush brush, RenderPath path);

        void FillPie(RenderBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void FillPolygon(RenderBrush brush, RenderPoint[] points);

        void FillEllipse(RenderBrush brush, float x, float y, float width, float height);

        bool IntersectsRect(float x, float y, float width, float height);

        TextMetrics MeasureString(string text, RenderFont font, TextFormat format);

        void BeginFrame();

        void EndFrame();

        /// <summary>
        /// SetTransform takes and GetTransform returns a RenderMatrix. A caller can therefore read
        /// the matrix, apply Rotate, Translate or Scale, and then set the saved matrix back.
        /// </summary>
        void SetTransform(RenderMatrix matrix);

        void Rotate(float angle);

        RenderMatrix GetTransform();

        void Translate(float dx, float dy);

        /// <summary>
        /// The three SetClip overloads accept an integer rectangle, a float rectangle or a
        /// RenderPath, and each one also takes a SetOperation.
        /// </summary>
        void SetClip(System.Drawing.Rectangle rect, SetOperation operation);

        void SetClip(System.Drawing.RectangleF rect, SetOperation operation);

        void SetClip(RenderPath path, SetOperation operation);

        void Scale(float scaleX, float scaleY);

        float GetLineSpacing(RenderFont font);

        System.Drawing.RectangleF MeasureStringBounds(string text, RenderFont font, System.Drawing.RectangleF layout, TextFormat format);

        void Clear(System.Drawing.Rectangle area);

        void ResetClip();

        void ResetTransform();

        void Restore();

        /// <summary>
        /// CreateBitmap returns the BitmapHandle type that ReleaseBitmap and the image overloads of
        /// DrawImage accept.
        /// </summary>
        BitmapHandle CreateBitmap(System.Drawing.Bitmap bitmap);

        void ReleaseBitmap(BitmapHandle image);

        /// <summary>
        /// These overloads take another MessageArgs as the image source. IsSurfaceCompatible takes
        /// such a surface and answers with a bool.
        /// </summary>
        void DrawImage(MessageArgs surface, float destX, float destY, float destWidth, float destHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, MeasureUnit unit, float opacity);

        void DrawImage(MessageArgs surface, float x, float y);

        MessageArgs CreateSurface(int width, int height);

        bool IsSurfaceCompatible(MessageArgs surface);
    }

    /// <summary>
    /// Each value is written out explicitly, so inserting or reordering members never renumbers
    /// existing ones. None (0) is what default(DrawCommand) yields.
    /// </summary>
    internal enum DrawCommand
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

    /// <summary>
    /// Each right other than StandardRights is a single bit (1, 2, 4, 8, 16), so rights combine
    /// with the | operator; for example, Query | MapRead is 5.
    /// </summary>
    [System.Flags()]
    internal enum SectionAccessRights : uint
    {
        StandardRights = 983040,
        Query = 1,
        MapWrite = 2,
        MapRead = 4,
        MapExecute = 8,
        SectionExtendSize = 16,
    }

    /// <summary>
    /// All is 1 | 2 = 3, so a test such as (value &amp; Arrays) != 0 is true for both Arrays and
    /// All.
    /// </summary>
    [System.Flags()]
    internal enum PreserveReferenceTypes
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = (Objects | Arrays),
    }

    /// <summary>
    /// Pack = 1 removes padding, so field order here is the byte order of the marshalled block and
    /// reordering any field changes the layout. For example, Scale follows the 4-byte Count
    /// directly, with no gap inserted to align the double.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct RecordHeaderNative
    {
        public uint Size;

        public uint Version;

        public uint Flags;

        public ApproachFlags Header;

        public ReservedData Reserved;

        public AtcAircraftState Bounds;

        public int X;

        public int Y;

        public uint Count;

        public double Scale;

        public uint Alignment;

        public ClearanceState Brush;

        public double Left;

        public double Top;

        public PatternExitDirection Font;

        public ParkingDirection Format;

        public ParkingType Trim;

        public TrafficLegKind Mode;

        public int Width;

        public int Height;

        public int OffsetX;

        public int OffsetY;

        public int Stride;

        public int Depth;

        public int Pitch;

        public double Ratio;

        public double Ascent;

        public double Descent;

        public int Kind;

        public ApproachInfo Target;

        public ConfirmationState Source;

        public ContextData Context;

        public OptionSet Options;

        public int Index;

        public double PivotX;

        public double PivotY;

        public double PivotZ;

        /// <summary>
        /// Marshalled as an inline array of exactly one element (SizeConst = 1). The
        /// ValueTextAttribute names Count as its count field and PayloadEntry as its element type.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1, ArraySubType = System.Runtime.InteropServices.UnmanagedType.Struct)]
        [ValueTextAttribute(CountField = nameof(Count), ElementType = typeof(PayloadEntry))]
        public object[] Payload;
    }

    /// <summary>
    /// The explicit offsets give a 27-byte record. The header gets bytes 0–5 and bits gets 6–16.
    /// ABS_Position takes 17–20 and Rel_Position 21–24, and the 2-byte Slave_State takes 25–26,
    /// ending exactly at Size = 27.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size=27)]
    public struct ServoStatusRecord
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public RecordHeader head;

        [System.Runtime.InteropServices.FieldOffset(6)]
        public ServoStatusBits bits;

        /// <summary>
        /// These ints sit at odd offsets, so they are unaligned; the offsets, not natural
        /// alignment, decide where each field lives.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(17)]
        public int ABS_Position;

        [System.Runtime.InteropServices.FieldOffset(21)]
        public int Rel_Position;

        [System.Runtime.InteropServices.FieldOffset(25)]
        public ushort Slave_State;
    }

    /// <summary>
    /// No member is 0, so default(AvionicsUnit) is an unnamed value; an unset field reads as 0, not
    /// as MCP_PRO or EFIS.
    /// </summary>
    internal enum AvionicsUnit
    {
        MCP_PRO = 12,
        EFIS = 13,
    }

    internal enum DateHandling
    {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }

    internal enum ReadMode
    {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2,
    }

    /// <summary>
    /// Returns void, so a handler can pass anything back only through the objects it receives.
    /// </summary>
    internal delegate void SerializationErrorHandler(object o, System.Runtime.Serialization.StreamingContext context, ErrorContext errorContext);

    internal enum TimeZoneKind
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }

    internal interface IStringSerializer : ISerializerBase, RouteOptions
    {
        string FormatName(SerializationTarget target);
    }

    internal enum SerializationKind
    {
        None = 0,
        Object = 1,
        Array = 2,
        Primitive = 3,
        String = 4,
        Dictionary = 5,
        Dynamic = 6,
        Serializable = 7,
        Linq = 8,
    }

    /// <summary>
    /// A parameterless factory with the same shape as Func&lt;T&gt;. It is still a distinct
    /// delegate type, so a Func&lt;T&gt; has to be wrapped, for example new
    /// Producer&lt;T&gt;(func.Invoke), before it can be passed where a Producer&lt;T&gt; is
    /// expected.
    /// </summary>
    internal delegate T Producer<T>();

    /// <summary>
    /// The real kinds AIRPORT through TACAN are 0–4, so COUNT (5) equals their number. That makes
    /// it usable as the length of an array indexed by kind.
    /// </summary>
    internal enum NavigationFixKind
    {
        AIRPORT = 0,
        WAYPOINT = 1,
        NDB = 2,
        VOR = 3,
        TACAN = 4,
        COUNT = 5,
    }

    /// <summary>
    /// Values group in blocks of 256: SCROLL_* at 0–7, PRINT_* at 256–263, MENU at 512 and
    /// MESSAGE_WINDOW at 768. Within the SCROLL and PRINT blocks the low byte follows the same
    /// colour order, so PRINT_RED (258) is 256 + SCROLL_RED (2).
    /// </summary>
    internal enum DisplayWindowType
    {
        SCROLL_BLACK = 0,
        SCROLL_WHITE = 1,
        SCROLL_RED = 2,
        SCROLL_GREEN = 3,
        SCROLL_BLUE = 4,
        SCROLL_YELLOW = 5,
        SCROLL_MAGENTA = 6,
        SCROLL_CYAN = 7,
        PRINT_BLACK = 256,
        PRINT_WHITE = 257,
        PRINT_RED = 258,
        PRINT_GREEN = 259,
        PRINT_BLUE = 260,
        PRINT_YELLOW = 261,
        PRINT_MAGENTA = 262,
        PRINT_CYAN = 263,
        MENU = 512,
        MESSAGE_WINDOW = 768,
    }

    /// <summary>
    /// SMTO_NORMAL is 0 and therefore no bit at all. Testing (flags &amp; SMTO_NORMAL) always
    /// yields zero, so "normal" can only mean that no other flag is set.
    /// </summary>
    [System.Flags()]
    internal enum SendMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0,
        SMTO_BLOCK = 1,
        SMTO_ABORTIFHUNG = 2,
        SMTO_NOTIMEOUTIFNOTHUNG = 8,
    }

    /// <summary>
    /// DOWNWIND is 0, so it is what default(ApproachPattern) yields.
    /// </summary>
    internal enum ApproachPattern
    {
        DOWNWIND = 0,
        BASE = 1,
        STRAIGHT_IN = 2,
    }

    /// <summary>
    /// Three uints with Pack = 1 make a 12-byte block with no padding.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct RunwayInfo
    {
        public uint Part1;

        public uint Part2;

        public uint Part3;
    }

    /// <summary>
    /// Select, GetRange and FindAll return ReadOnlyArray results rather than this interface. The
    /// Find, FindIndex, FindLast, FindLastIndex and BinarySearch overloads take the same parameters
    /// as the corresponding List&lt;T&gt; methods.
    /// </summary>
    internal interface IReadOnlyArrayList<T> : System.Collections.Generic.IEnumerable<T>,
        System.Collections.Generic.IReadOnlyList<T>,
        System.Collections.Generic.IReadOnlyCollection<T>,
        System.Collections.IEnumerable
    {
        ReadOnlyArray<TResult> Select<TResult>(System.Func<T, TResult> selector);

        void ForEach(System.Action<T> action);

        ReadOnlyArray<T> GetRange(int index, int count);

        void AppendRange(T[] array);

        void CopyTo(T[] array, int arrayIndex);

        void AppendRange(int index, T[] array, int arrayIndex, int count);

        bool Exists(System.Predicate<T> match);

        T Find(System.Predicate<T> match);

        ReadOnlyArray<T> FindAll(System.Predicate<T> match);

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

    internal interface IFlushable
    {
        void Flush();
    }

    internal enum LoadMode2
    {
        Ignore = 0,
        Load = 1,
    }

    internal enum FloatParseMode
    {
        Double = 0,
        Decimal = 1,
    }

    internal enum ObjectiveKind
    {
        GOAL = 0,
        MISSION_OBJECTIVE = 1,
        FLIGHT_SEGMENT = 2,
        LANDING_TRIGGER = 3,
    }

    /// <summary>
    /// Append and Reversed return IChainableList&lt;T&gt;, so calls can chain, as in
    /// list.Append(x).Reversed().First().
    /// </summary>
    internal interface IChainableList<T> : System.Collections.Generic.IEnumerable<T>,
        System.Collections.IEnumerable
    {
        IChainableList<T> Rest();

        T First();

        IChainableList<T> Append(T item);

        IChainableList<T> Reversed();
    }

    /// <summary>
    /// Error is 0, so default(ParseState) is Error, not Start (6); a freshly zeroed field reads as
    /// Error.
    /// </summary>
    internal enum ParseState
    {
        Error = 0,
        Closed = 1,
        Object = 2,
        Array = 3,
        Constructor = 4,
        Property = 5,
        Start = 6,
    }

    /// <summary>
    /// Extends IConfigBuilder, and ResolveChild takes another IConfigBuilder, so results and
    /// builders share one type for chaining.
    /// </summary>
    internal interface IFacilityResult : IConfigBuilder
    {
        void ResolveChild(IConfigBuilder child);

        string FormatKey(string key);
    }

    internal enum OwnerKind
    {
        Unknown = 0,
        Object = 1,
        Client = 2,
    }

    /// <summary>
    /// DEFAULT is 0, so value.HasFlag(AccessFlags.DEFAULT) is true for every value. Checking
    /// READ_ONLY is the only meaningful test.
    /// </summary>
    [System.Flags()]
    internal enum AccessFlags
    {
        DEFAULT = 0,
        READ_ONLY = 1,
    }

    /// <summary>
    /// T is contravariant, so an IEqualityProvider&lt;object&gt; can be assigned where an
    /// IEqualityProvider&lt;string&gt; is expected.
    /// </summary>
    internal interface IEqualityProvider<in T>
    {
        System.Collections.Generic.IEqualityComparer<T> EqualityComparer
        {
            get;
        }
    }

    /// <summary>
    /// Exposes only Current and MoveNext, with no Reset and no Dispose.
    /// </summary>
    internal interface IEnumeratorStep<T>
    {
        T Current
        {
            get;
        }

        bool MoveNext();
    }

    internal enum FormattingMode
    {
        None = 0,
        Indented = 1,
    }

    /// <summary>
    /// With Pack = 1 the seven uints take 28 bytes and the two longs follow at 28 and 36, for 44
    /// bytes in total. Natural alignment would instead add 4 bytes of padding before Field8 and
    /// give 48.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct NativeStatRecord
    {
        public uint Field1;
        public uint Field2;
        public uint Field3;
        public uint Field4;
        public uint Field5;
        public uint Field6;
        public uint Field7;
        public long Field8;
        public long Field9;
    }

    internal enum LandingRequirement
    {
        ANY = 0,
        FULL_STOP = 1,
        TOUCHDOWN = 2,
    }

    /// <summary>
    /// The low values 0–3 and the 16–20 range do not overlap. AnchorMask is 240, which covers bits
    /// 4–7, so (value &amp; AnchorMask) is nonzero for 16–20 and zero for 0–3. Custom (255) sets
    /// every bit of the low byte.
    /// </summary>
    internal enum AnchorShape
    {
        Flat = 0,
        Square = 1,
        Round = 2,
        Triangle = 3,
        NoAnchor = 16,
        SquareAnchor = 17,
        RoundAnchor = 18,
        DiamondAnchor = 19,
        ArrowAnchor = 20,
        AnchorMask = 240,
        Custom = 255,
    }

    internal enum ConsentMode
    {
        OptOut = 0,
        OptIn = 1,
        Fields = 2,
    }

    /// <summary>
    /// The numbers do not follow circuit order (BASE is 5, after FINAL at 4), so legs cannot be
    /// ordered by comparing their values. NONE (0) is the default.
    /// </summary>
    internal enum TrafficLegKind
    {
        NONE = 0,
        DOWNWIND = 1,
        CROSSWIND = 2,
        SHORT_FINAL = 3,
        FINAL = 4,
        BASE = 5,
        UPWIND = 6,
    }

    internal enum CodegenBackend
    {
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3,
    }

    /// <summary>
    /// ByValTStr stores each name inline in a buffer of 48 characters, including the terminator.
    /// Under the default ANSI character set that is 48 bytes each, so the struct marshals to 48 +
    /// 48 + 6 × 4 = 120 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
    internal struct NativeNamePair
    {

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Name1;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 48)]
        public string Name2;

        public uint Field1;

        public uint Field2;

        public uint Field3;

        public uint Field4;

        public uint Field5;

        public uint Field6;
    }

    internal enum AtcMessageStatus
    {
        SIMCONNECT_ATC_MSG_STATUS_SENT = 0,
        SIMCONNECT_ATC_MSG_STATUS_ACCEPTED = 1,
        SIMCONNECT_ATC_MSG_STATUS_REJECTED = 2,
        SIMCONNECT_ATC_MSG_STATUS_RECEIVED = 3,
    }

    internal enum PathCommand
    {
        None = 0,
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

    internal enum SerializationFormat
    {
        Json = 0,
        Xml = 1,
    }

    /// <summary>
    /// Replace is 0, so default(ErrorPolicy) means Replace.
    /// </summary>
    internal enum ErrorPolicy
    {
        Replace = 0,
        Ignore = 1,
        Error = 2,
    }

    internal enum CustomCapKind
    {
        None = 0,
        Path = 1,
        AdjustableArrow = 2,
    }

    /// <summary>
    /// The explicit offsets give a 59-byte record. The header takes 0–5 and bits 6–16, then 2 + 10
    /// × 4 bytes of fields fill 17–58, with dynamic_band ending exactly at Size = 59.
    /// </summary>
    [System.Serializable()]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size=59)]
    public struct ControllerStateRecord
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public RecordHeader head;

        [System.Runtime.InteropServices.FieldOffset(6)]
        public AutopilotState bits;

        /// <summary>
        /// TrimSpeed is a 2-byte short, which is why TorqueScale starts at 19 and every later field
        /// stays at an odd offset.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(17)]
        public short TrimSpeed;

        [System.Runtime.InteropServices.FieldOffset(19)]
        public float TorqueScale;

        [System.Runtime.InteropServices.FieldOffset(23)]
        public int PositionSetpoint;

        [System.Runtime.InteropServices.FieldOffset(27)]
        public int TargetVelocity;

        [System.Runtime.InteropServices.FieldOffset(31)]
        public float Frequency;

        [System.Runtime.InteropServices.FieldOffset(35)]
        public float T_Amplitude;

        [System.Runtime.InteropServices.FieldOffset(39)]
        public int T_DifferenceWeakener;

        [System.Runtime.InteropServices.FieldOffset(43)]
        public int P_Amplitude;

        [System.Runtime.InteropServices.FieldOffset(47)]
        public float TorqueCoefficient;

        [System.Runtime.InteropServices.FieldOffset(51)]
        public int static_band;

        [System.Runtime.InteropServices.FieldOffset(55)]
        public int dynamic_band;
    }

    internal enum MergeStrategy
    {
        Concat = 0,
        Union = 1,
        Replace = 2,
        Merge = 3,
    }

    /// <summary>
    /// None (0) is distinct from Success, so a default ParseOutcome never reads as a successful
    /// parse.
    /// </summary>
    internal enum ParseOutcome
    {
        None = 0,
        Success = 1,
        Overflow = 2,
        Invalid = 3,
    }

    /// <summary>
    /// Four independent bits, so 15 means all four are present. There is no zero member, so a value
    /// with no bits set prints as "0" from ToString.
    /// </summary>
    [System.Flags()]
    internal enum VorListFlags
    {
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_NAV_SIGNAL = 1,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_LOCALIZER = 2,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_GLIDE_SLOPE = 4,
        SIMCONNECT_RECV_ID_VOR_LIST_HAS_DME = 8,
    }

    /// <summary>
    /// None (0) is the default, so a zeroed field names no container.
    /// </summary>
    internal enum JsonContainerKind
    {
        None = 0,
        Object = 1,
        Array = 2,
        Constructor = 3,
    }

    internal interface IIndexedSink
    {
        void WriteIndent(int depth);
    }

    /// <summary>
    /// ChainTo both takes and returns an IConfigBuilder, so builders can be linked in sequence with
    /// repeated calls.
    /// </summary>
    internal interface IConfigBuilder
    {
        IConfigBuilder ChainTo(IConfigBuilder next);
    }
}
