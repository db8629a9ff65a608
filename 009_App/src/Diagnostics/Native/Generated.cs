/*
 * Declares internal contracts and option types with no method bodies: interfaces for graphics
 * recording, chainable stacks, read-only list views, object mapping and member access, array
 * pooling, registry lookup and form display, plus enums and delegates. Callers depend on these
 * interfaces, and concrete classes supply the behaviour. The only mutable state is one
 * thread-static dictionary, so each thread sees its own copy. Enums carrying the Flags attribute
 * are meant to be combined with bitwise OR. Many plain enums put a None or Default member at zero,
 * which is what an unset field of that type holds.
 */
namespace Diagnostics.Native
{
    using System;

    #region Generated Interfaces
    
    #region Generated Interface IElementProcessor
    /// <summary>
    /// Adds Process and Format to IElement, so an implementer must satisfy both contracts; Process
    /// takes another IElement, letting one element act on others of the same contract.
    /// </summary>
    internal interface IElementProcessor : IElement
    {
        void Process(IElement element);
        string Format(string value);
    }
    #endregion
    
    #region Generated Interface IArrayHolder
    /// <summary>
    /// Items is typed as the untyped System.Array, so callers get no element type at compile time
    /// and must cast or use Array members such as Length and GetValue.
    /// </summary>
    internal interface IArrayHolder
    {
        global::System.Array Items
        {
            get;
        }
    }
    #endregion
    
    #region Generated Interface IFluentSequence`1
    /// <summary>
    /// Clear, Push and Pop each return an IFluentSequence&lt;T&gt;, which lets calls be chained in
    /// one expression, for example Clear().Push(a).Push(b); Peek returns T and so ends a chain.
    /// Enumeration comes from IEnumerable&lt;T&gt;, so foreach and LINQ work over any
    /// implementation.
    /// </summary>
    internal interface IFluentSequence<T> : global::System.Collections.Generic.IEnumerable<T>
    {
        IFluentSequence<T> Clear();
        IFluentSequence<T> Push(T item);
        IFluentSequence<T> Pop();
        T Peek();
    }
    #endregion
    
    #region Generated Interface IElapsedTimeProvider
    /// <summary>
    /// Ticks come back as a bare long; this contract fixes no unit, so callers must know the
    /// implementation's tick length before converting to time.
    /// </summary>
    internal interface IElapsedTimeProvider
    {
        long GetElapsedTicks();
    }
    #endregion
    
    #region Generated Interface IObjectMapper
    /// <summary>
    /// Map returns nothing, so any result has to land in target, while Create returns an object;
    /// both take object, so type mismatches show up only at run time.
    /// </summary>
    internal interface IObjectMapper
    {
        void Map(object source, object target);
        object Create(object source);
    }
    #endregion
    
    #region Generated Interface IReadOnlyListView`1
    /// <summary>
    /// Count and the indexer come from IReadOnlyList&lt;T&gt;. The added members follow
    /// List&lt;T&gt;'s query methods, but ConvertAll, GetRange and FindAll return ListView rather
    /// than List&lt;T&gt;. Three FindIndex and three FindLastIndex overloads narrow the search by
    /// start index and count.
    /// </summary>
    internal interface IReadOnlyListView<T> : global::System.Collections.Generic.IReadOnlyList<T>
    {
        ListView<TOutput> ConvertAll<TOutput>(global::System.Func<T, TOutput> converter);
        void ForEach(global::System.Action<T> action);
        ListView<T> GetRange(int index, int count);
        void CopyTo(T[] array);
        void CopyTo(T[] array, int arrayIndex);
        void CopyTo(int index, T[] array, int arrayIndex, int count);
        bool Exists(global::System.Predicate<T> match);
        T Find(global::System.Predicate<T> match);
        ListView<T> FindAll(global::System.Predicate<T> match);
        int FindIndex(global::System.Predicate<T> match);
        int FindIndex(int startIndex, global::System.Predicate<T> match);
        int FindIndex(int startIndex, int count, global::System.Predicate<T> match);
        T FindLast(global::System.Predicate<T> match);
        int FindLastIndex(global::System.Predicate<T> match);
        int FindLastIndex(int startIndex, global::System.Predicate<T> match);
        int FindLastIndex(int startIndex, int count, global::System.Predicate<T> match);
        bool TrueForAll(global::System.Predicate<T> match);
        int BinarySearch(T item);
        int BinarySearch(T item, global::System.Collections.Generic.IComparer<T> comparer);
        int BinarySearch(int index, int count, T item, global::System.Collections.Generic.IComparer<T> comparer);
    }
    #endregion
    
    #region Generated Interface IArrayPool`1
    /// <summary>
    /// Rent returns a T[] for a requested minimum length and Return takes a T[] back, so one array
    /// type flows both ways.
    /// </summary>
    internal interface IArrayPool<T>
    {
        T[] Rent(int minimumLength);
        void Return(T[] array);
    }
    #endregion
    
    #region Generated Interface IIndexSetter
    internal interface IIndexSetter
    {
        void SetIndex(int index);
    }
    #endregion
    
    #region Generated Interface IFormFactory
    /// <summary>
    /// The first overload's new() constraint lets the implementation construct the form through its
    /// public parameterless constructor. Forms without one must use the second overload, which
    /// takes a factory delegate instead. Both overloads take a string key beside the type.
    /// </summary>
    internal interface IFormFactory
    {
        void ShowForm<TForm>(string key) where TForm : global::System.Windows.Forms.Form, new();
        void ShowForm<TForm>(string key, global::System.Func<TForm> factory) where TForm : global::System.Windows.Forms.Form;
    }
    #endregion
    
    #region Generated Interface IRegistryLookup
    /// <summary>
    /// Inherits IRegistryReader and IRegistryWriter and adds a string lookup by LookupKey, so one
    /// reference covers all three roles.
    /// </summary>
    internal interface IRegistryLookup : IRegistryReader, IRegistryWriter
    {
        string GetValue(LookupKey key);
    }
    #endregion
    
    #region Generated Interface IForwardCursor`1
    /// <summary>
    /// Same shape as IEnumerator&lt;T&gt; without Reset or Dispose. It doesn't derive from that
    /// interface, so it can't be passed where an IEnumerator&lt;T&gt; is expected.
    /// </summary>
    internal interface IForwardCursor<T>
    {
        T Current
        {
            get;
        }
        bool MoveNext();
    }
    #endregion
    
    #region Generated Interface IGraphicsRecorder
    /// <summary>
    /// Gathers a drawing surface's operations into one contract and derives from IDisposable, so
    /// holders should dispose implementations, for example with a using block. Save returns a
    /// GraphicsContext, the type Restore takes, so a saved context can be handed back. DrawImage,
    /// CanDrawFrom and CreateCompatible take or return IGraphicsRecorder, so one recorder can be
    /// drawn into another.
    /// </summary>
    internal interface IGraphicsRecorder : global::System.IDisposable
    {
        void ApplyState(GraphicsState state);
        void DrawArc(Pen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void DrawCurve(Pen pen, PointValue[] points, float tension);
        void DrawEllipse(Pen pen, float x, float y, float width, float height);
        /// <summary>
        /// This overload and the recorder-to-recorder overload below take a trailing opacity; the
        /// other DrawImage overloads pass only ImageAttributes or nothing.
        /// </summary>
        void DrawImage(Image image, global::System.Drawing.Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, ImageAttributes attributes, float opacity);
        void DrawImage(Image image, global::System.Drawing.Rectangle destRect, global::System.Drawing.RectangleF srcRect, ImageAttributes attributes);
        void DrawImage(Image image, float x, float y);
        void DrawImage(Image image, int x, int y, int width, int height);
        void DrawImage(Image image, global::System.Drawing.Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributes attributes);
        void DrawImage(Image image, global::System.Drawing.RectangleF destRect, global::System.Drawing.RectangleF srcRect, ImageAttributes attributes);
        void DrawImage(IGraphicsRecorder source, float destX, float destY, float destWidth, float destHeight, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributes attributes, float opacity);
        void DrawLine(Pen pen, float x1, float y1, float x2, float y2);
        void DrawLines(Pen pen, PointValue[] points);
        void DrawPath(Pen pen, GraphicsPath path);
        void DrawPolygon(Pen pen, PointValue[] points);
        void DrawRectangle(Pen pen, float x, float y, float width, float height);
        /// <summary>
        /// C# copies the default into each call site that omits clip, so those callers pass false.
        /// </summary>
        void DrawString(string text, Font font, Brush brush, global::System.Drawing.RectangleF layoutRect, StringFormat format, bool clip = false);
        void FillEllipse(Brush brush, float x, float y, float width, float height);
        void FillPath(Brush brush, GraphicsPath path);
        void FillPie(Brush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void FillPolygon(Brush brush, PointValue[] points);
        void FillRectangle(Brush brush, float x, float y, float width, float height);
        bool IsVisible(float x, float y, float width, float height);
        MeasuredText MeasureString(string text, Font font, StringFormat format);
        void ResetClip();
        void ResetTransform();
        void Restore(GraphicsContext context);
        void RotateTransform(float angle);
        GraphicsContext Save();
        void ScaleTransform(float scaleX, float scaleY);
        /// <summary>
        /// The three SetClip overloads accept an integer Rectangle, a float RectangleF or a
        /// GraphicsPath, each paired with a ClipCombineMode.
        /// </summary>
        void SetClip(global::System.Drawing.Rectangle rect, ClipCombineMode mode);
        void SetClip(global::System.Drawing.RectangleF rect, ClipCombineMode mode);
        void SetClip(GraphicsPath path, ClipCombineMode mode);
        void TranslateTransform(float dx, float dy);
        float GetFontHeight(Font font);
        global::System.Drawing.RectangleF MeasureStringBounds(string text, Font font, global::System.Drawing.RectangleF layoutRect, StringFormat format);
        void Invalidate(global::System.Drawing.Rectangle rect);
        void BeginFrame();
        void EndFrame();
        void Flush();
        Image CreateImage(global::System.Drawing.Bitmap bitmap);
        void ReleaseImage(Image image);
        void DrawImage(IGraphicsRecorder source, float x, float y);
        IGraphicsRecorder CreateCompatible(int width, int height);
        bool CanDrawFrom(IGraphicsRecorder source);
    }
    #endregion
    
    #region Generated Interface IChainedList`1
    /// <summary>
    /// Has the same member shape as IFluentSequence&lt;T&gt;, but there is no inheritance between
    /// the two interfaces, so an implementation of one can't stand in for the other unless it
    /// implements both.
    /// </summary>
    internal interface IChainedList<T> : global::System.Collections.Generic.IEnumerable<T>
    {
        IChainedList<T> Clear();
        T Peek();
        IChainedList<T> Push(T item);
        IChainedList<T> Pop();
    }
    #endregion
    
    #region Generated Interface IJsonConverter
    /// <summary>
    /// The GeneratedCode attribute marks this declaration as tool output for analyzers and code
    /// metrics and changes nothing at run time. TryDeserializeObject reports through its bool and
    /// hands the value out through result, while DeserializeObject takes a target Type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("simple-json", "1.0.0")]
    internal interface IJsonConverter
    {
        bool TryDeserializeObject(object json, out object result);
        object DeserializeObject(object value, global::System.Type type);
    }
    #endregion
    
    #region Generated Interface INodeLinks
    /// <summary>
    /// The non-generic links let code walk Previous and Next without knowing the element type.
    /// </summary>
    internal interface INodeLinks
    {
        INodeLinks Previous
        {
            get;
        }
        INodeLinks Next
        {
            get;
        }
    }
    #endregion
    
    #region Generated Interface INodeLinks`1
    /// <summary>
    /// T is covariant (out), so an INodeLinks&lt;string&gt; can be used as an
    /// INodeLinks&lt;object&gt;; this is legal because T appears only in output positions. The new
    /// properties hide the base ones, so an implementer must supply both the generic and the
    /// non-generic Previous and Next, usually implementing the base pair explicitly.
    /// </summary>
    internal interface INodeLinks<out T> : INodeLinks
    {
        new INodeLinks<T> Previous
        {
            get;
        }
        new INodeLinks<T> Next
        {
            get;
        }
    }
    #endregion
    
    #region Generated Interface IResettable
    internal interface IResettable
    {
        void Reset();
    }
    #endregion
    
    #region Generated Interface IRankedItem
    internal interface IRankedItem
    {
        int Rank
        {
            get;
        }
    }
    #endregion
    
    #region Generated Interface IObjectAccessor
    /// <summary>
    /// GetMember and SetMember address a member by name, while GetMemberName and Matches take a
    /// member object; all take object, so mismatched targets surface only at run time.
    /// </summary>
    internal interface IObjectAccessor
    {
        object GetMember(object target, string name);
        string GetMemberName(object target, object member);
        bool Matches(object target, object member);
        void SetMember(object target, string name, object value);
    }
    #endregion
    
    #region Generated Interface IEqualityProvider`1
    /// <summary>
    /// T is contravariant (in), which is allowed because IEqualityComparer&lt;T&gt; is itself
    /// contravariant; a provider for object can stand in for a provider for string.
    /// </summary>
    internal interface IEqualityProvider<in T>
    {
        global::System.Collections.Generic.IEqualityComparer<T> Comparer
        {
            get;
        }
    }
    #endregion
    
    #endregion

    #region Generated Types
    
    #region Generated Type FlightPhase
    /// <summary>
    /// Values rise from 0 to 7 in declaration order, so a comparison such as phase &gt;=
    /// FlightPhase.Cruise holds for Cruise and every member declared after it. An unset field holds
    /// PreFlight.
    /// </summary>
    internal enum FlightPhase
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
    #endregion
    
    #region Generated Type RequiredMode
    internal enum RequiredMode
    {
        Default = 0,
        AllowNull = 1,
        Always = 2,
        DisallowNull = 3,
    }
    #endregion
    
    #region Generated Type StringEscapeMode
    /// <summary>
    /// This is not a Flags enum, so EscapeNonAscii and EscapeHtml aren't meant to be combined;
    /// OR-ing them gives 3, which names no member.
    /// </summary>
    internal enum StringEscapeMode
    {
        Default = 0,
        EscapeNonAscii = 1,
        EscapeHtml = 2,
    }
    #endregion
    
    #region Generated Type ProcessorQueryNames
    /// <summary>
    /// As const fields these strings are inlined at each use, so they can serve as switch case
    /// labels or attribute arguments.
    /// </summary>
    internal static class ProcessorQueryNames
    {
        internal const string NumberOfLogicalProcessors = "NumberOfLogicalProcessors";
        internal const string NumberOfCores = "NumberOfCores";
        internal const string Name = "Name";
        internal const string MaxClockSpeed = "MaxClockSpeed";
    }
    #endregion
    
    #region Generated Type SetCombineMode
    internal enum SetCombineMode
    {
        Concat = 0,
        Union = 1,
        Replace = 2,
        Merge = 3,
    }
    #endregion
    
    #region Generated Type BrushType
    internal enum BrushType
    {
        None = 0,
        Solid = 1,
        Hatch = 2,
        Texture = 3,
    }
    #endregion
    
    #region Generated Type ParseResult
    /// <summary>
    /// Success is 1, not 0, so a default ParseResult reads as None rather than Success, and an
    /// outcome has to be set explicitly.
    /// </summary>
    internal enum ParseResult
    {
        None = 0,
        Success = 1,
        Overflow = 2,
        Invalid = 3,
    }
    #endregion
    
    #region Generated Type TemporalKind
    internal enum TemporalKind
    {
        None = 0,
        DateTime = 1,
        DateTimeOffset = 2,
    }
    #endregion
    
    #region Generated Type DataContractOptInMode
    internal enum DataContractOptInMode
    {
        OptOut = 0,
        OptIn = 1,
        Fields = 2,
    }
    #endregion
    
    #region Generated Type JsonNodeKind
    internal enum JsonNodeKind
    {
        None = 0,
        Object = 1,
        Array = 2,
        Constructor = 3,
    }
    #endregion
    
    #region Generated Type PathRecordKind
    /// <summary>
    /// A default-valued kind is None, and the other twelve members run without gaps from 1 to 12.
    /// </summary>
    internal enum PathRecordKind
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
    #endregion
    
    #region Generated Type NumericKind
    internal enum NumericKind
    {
        Double = 0,
        Decimal = 1,
    }
    #endregion
    
    #region Generated Type LineDashStyle
    internal enum LineDashStyle
    {
        Solid = 0,
        Dash = 1,
        Dot = 2,
        DashDot = 3,
        DashDotDot = 4,
        Custom = 5,
    }
    #endregion
    
    #region Generated Type SectionAccessRights
    /// <summary>
    /// This is a Flags enum over uint. StandardRights is 983040, hex 0xF0000, which sets bits 16 to
    /// 19 and overlaps none of the single-bit values 1 to 16 below. For example, Query | MapRead is
    /// 5.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum SectionAccessRights : uint
    {
        StandardRights = 983040,
        Query = 1,
        MapWrite = 2,
        MapRead = 4,
        MapExecute = 8,
        SectionExtendSize = 16,
    }
    #endregion
    
    #region Generated Type LineCapStyle
    internal enum LineCapStyle
    {
        None = 0,
        Path = 1,
        AdjustableArrow = 2,
    }
    #endregion
    
    #region Generated Type ClipShapeKind
    internal enum ClipShapeKind
    {
        None = 0,
        Rectangle = 1,
        Path = 2,
    }
    #endregion
    
    #region Generated Type JsonFormatting
    internal enum JsonFormatting
    {
        None = 0,
        Indented = 1,
    }
    #endregion
    
    #region Generated Type NavaidType
    internal enum NavaidType
    {
        VOR = 0,
        ADF = 1,
        Locator = 2,
        ILS = 3,
    }
    #endregion
    
    #region Generated Type ReferenceLoadMode
    /// <summary>
    /// ReferenceLoadMode and AssemblyLoadMode below have the same members and values but are
    /// distinct types, so moving a value between them needs an explicit cast.
    /// </summary>
    internal enum ReferenceLoadMode
    {
        Ignore = 0,
        Load = 1,
    }
    #endregion
    
    #region Generated Type SerializationErrorHandler
    /// <summary>
    /// The handler returns nothing, so any outcome must travel through its arguments or outside
    /// state.
    /// </summary>
    internal delegate void SerializationErrorHandler(object o, global::System.Runtime.Serialization.StreamingContext context, ErrorContextInfo errorContext);
    #endregion
    
    #region Generated Type GraphicsRecordKind
    /// <summary>
    /// None marks an unset record; the 30 named kinds run without gaps from 1 to 30, so
    /// Enum.IsDefined is false for any value outside 0 to 30.
    /// </summary>
    internal enum GraphicsRecordKind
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
    #endregion
    
    #region Generated Type ContainerKinds
    /// <summary>
    /// All is 3, the OR of Objects (1) and Arrays (2), so All.HasFlag(Objects) and
    /// All.HasFlag(Arrays) are both true.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum ContainerKinds
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3,
    }
    #endregion
    
    #region Generated Type FileAccessMode
    /// <summary>
    /// UpdatedContent is 6, bits 2 and 4, so it includes ModifyExistingContent (2) but not Read
    /// (1); bit 4 has no member of its own.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum FileAccessMode
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = 6,
    }
    #endregion
    
    #region Generated Type JitKind
    internal enum JitKind
    {
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3,
    }
    #endregion
    
    #region Generated Type DuplicateKeyPolicy
    /// <summary>
    /// Replace is zero, so a policy field left unset holds Replace.
    /// </summary>
    internal enum DuplicateKeyPolicy
    {
        Replace = 0,
        Ignore = 1,
        Error = 2,
    }
    #endregion
    
    #region Generated Type WindowMessageTimeoutFlags
    /// <summary>
    /// This is a Flags enum over uint. SMTO_NORMAL is 0 and sets no bits, so
    /// value.HasFlag(SMTO_NORMAL) is true for every value and normal is detected by comparing with
    /// zero. Bit 4 has no member, so the named bits are 1, 2 and 8.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum WindowMessageTimeoutFlags : uint
    {
        SMTO_NORMAL = 0,
        SMTO_BLOCK = 1,
        SMTO_ABORTIFHUNG = 2,
        SMTO_NOTIMEOUTIFNOTHUNG = 8,
    }
    #endregion
    
    #region Generated Type AssemblyLoadMode
    internal enum AssemblyLoadMode
    {
        Ignore = 0,
        Load = 1,
    }
    #endregion
    
    #region Generated Type ErrorPolicy
    internal enum ErrorPolicy
    {
        Ignore = 0,
        Error = 1,
    }
    #endregion
    
    #region Generated Type WrapMode
    internal enum WrapMode
    {
        Tile = 0,
        TileFlipX = 1,
        TileFlipY = 2,
        TileFlipXY = 3,
        Clamp = 4,
    }
    #endregion
    
    #region Generated Type CacheReusePolicy
    internal enum CacheReusePolicy
    {
        Auto = 0,
        Reuse = 1,
        Replace = 2,
    }
    #endregion
    
    #region Generated Type NameLookupKind
    internal enum NameLookupKind
    {
        String = 0,
        Symbol = 1,
        DefaultValue = 2,
    }
    #endregion
    
    #region Generated Type DetailLevel
    internal enum DetailLevel
    {
        Simple = 0,
        Full = 1,
    }
    #endregion
    
    #region Generated Type OutputFormat
    internal enum OutputFormat
    {
        Json = 0,
        Xml = 1,
    }
    #endregion
    
    #region Generated Type FontStyleFlags
    /// <summary>
    /// Regular is 0 and the others are single bits, so Bold | Italic is 3 and Regular means that no
    /// style bit is set.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum FontStyleFlags
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8,
    }
    #endregion
    
    #region Generated Type ReadBehavior
    internal enum ReadBehavior
    {
        Default = 0,
        ReadAhead = 1,
        Ignore = 2,
    }
    #endregion
    
    #region Generated Type ValueFactory`1
    /// <summary>
    /// Has the same signature as Func&lt;T&gt; but is a distinct type; a Func&lt;T&gt; variable
    /// can't be assigned to it directly and has to be wrapped in a lambda or passed through a
    /// method group.
    /// </summary>
    internal delegate T ValueFactory<T>();
    #endregion
    
    #region Generated Type ThreadLocalCaches
    /// <summary>
    /// ThreadStatic gives each thread its own TypeInstanceCache. The field has no initializer, so
    /// it starts null on every thread and must be created per thread before use; a value cached on
    /// one thread is never seen by another.
    /// </summary>
    internal static class ThreadLocalCaches
    {
        [global::System.ThreadStaticAttribute()]
        internal static global::System.Collections.Generic.Dictionary<global::System.Type, object> TypeInstanceCache;
    }
    #endregion
    
    #region Generated Type TimeZoneKind
    internal enum TimeZoneKind
    {
        Unspecified = 0,
        Utc = 1,
        LocalWestOfUtc = 2,
        LocalEastOfUtc = 3,
    }
    #endregion
    
    #region Generated Type MergeFlags
    /// <summary>
    /// Ignore is 0 and sets no bit, so HasFlag(Ignore) is true for any value; test for Ignore by
    /// comparing with zero.
    /// </summary>
    [global::System.FlagsAttribute()]
    internal enum MergeFlags
    {
        Ignore = 0,
        Merge = 1,
    }
    #endregion
    
    #region Generated Type TextTrimming
    internal enum TextTrimming
    {
        None = 0,
        Character = 1,
        Word = 2,
        EllipsisCharacter = 3,
        EllipsisWord = 4,
        EllipsisPath = 5,
    }
    #endregion
    
    #endregion
}
