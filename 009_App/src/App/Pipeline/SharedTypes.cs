/*
 * Declares the enums, delegates, interfaces and one constant holder that the App.Pipeline
 * namespace shares. None of them holds an implementation or state of its own. The enums are of
 * three kinds: command codes (camera view commands, recorded drawing commands and path commands),
 * option switches for serialization, formatting and collections, and bit-flag sets whose members
 * combine with OR. The interfaces are contracts only: a drawing surface whose state can be saved
 * and restored, executors that receive a continuation, list and sequence types whose change
 * methods return a collection, and small buffer, form and formatting helpers. Unless a value is
 * written out, enum members take implicit values counted from zero in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Pipeline
{
    /// <summary>
    /// Members take implicit values in declaration order, which here is alphabetical:
    /// ChaseViewDistanceAdd is 0 and ZoomOutFine is 50. Inserting a member anywhere but the end
    /// shifts every later value, which matters wherever these commands are stored or cast to
    /// integers.
    /// </summary>
    internal enum ViewCommand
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
        ZoomOutFine,
    }

    /// <summary>
    /// With [Flags], members combine bitwise, and each single flag owns one bit: 1, 2, 4 or 8.
    /// </summary>
    [Flags]
    internal enum AccessKind
    {
        /// <summary>
        /// Default is 1 | 2 | 4 = 7 and leaves out InstantiatedNoFixedConstructorSignature; adding
        /// that bit gives 15. A test such as (kind &amp; AccessKind.Default) == AccessKind.Default
        /// passes for 7 and 15 but fails for 3.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature, // 0x00000007
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8,
    }

    /// <summary>
    /// Simple is the zero member, so a field of this type that is never assigned reads as Simple.
    /// </summary>
    internal enum DetailLevel
    {
        Simple,
        Full,
    }

    /// <summary>
    /// Declares one parameterless setup call and fixes no rule on when or how often it runs.
    /// </summary>
    internal interface IInitializable
    {
        void Initialize();
    }

    /// <summary>
    /// Near is 0, Center 1 and Far 2, so comparing the numeric values orders them from near to far.
    /// </summary>
    internal enum DepthRange
    {
        Near,
        Center,
        Far,
    }

    /// <summary>
    /// Represents a method that constructs an object.
    /// </summary>
    /// <typeparam name="T">The object type to create.</typeparam>
    internal delegate object ArgsInvoker<T>(params object[] args);

    /// <summary>
    /// Represents a method that constructs an object.
    /// </summary>
    /// <typeparam name="T">The object type to create.</typeparam>
    internal delegate T ValueFactory<T>();

    /// <summary>
    /// Auto is the zero member, so an unset ReuseMode reads as Auto; Reuse and Replace apply only
    /// when set explicitly.
    /// </summary>
    internal enum ReuseMode
    {
        Auto,
        Reuse,
        Replace,
    }

    /// <summary>
    /// IsoDateFormat is 0, so it is the value of any unset field of this type.
    /// </summary>
    internal enum DateFormatStyle
    {
        IsoDateFormat,
        MicrosoftDateFormat,
    }

    /// <summary>
    /// Ignore is 0, so an ErrorHandling field left unset holds Ignore rather than Error.
    /// </summary>
    internal enum ErrorHandling
    {
        Ignore,
        Error,
    }

    internal enum NameSource
    {
        String,
        Symbol,
        DefaultValue,
    }

    /// <summary>
    /// An enumerator allowing for iteration over a range of <typeparamref name="T" /> values.
    /// </summary>
    /// <typeparam name="T">Value type</typeparam>
    internal interface ICursor<T>
    {
        /// <summary>
        /// Current has only a getter, so the position changes only through MoveNext, whose bool
        /// result the caller checks.
        /// </summary>
        T Current { get; }

        bool MoveNext();
    }

    /// <summary>
    /// Extends IDisposable, so an owner releases a context with Dispose or a using block. Some
    /// drawing members take a Canvas and others a TextTarget; the remaining members cover images,
    /// text measurement, transforms, clipping and child contexts.
    /// </summary>
    internal interface IGraphicsContext : IDisposable
    {
        void ApplyState(GraphicsState state);

        void DrawRegion(Canvas canvas, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void DrawCurve(
          Canvas canvas,
          PointData[] points,
          float tension);

        void DrawFrame(
          Canvas canvas,
          float x,
          float y,
          float width,
          float height);

        /// <summary>
        /// Among the DrawImage overloads that take a source region, this one uses integer source
        /// coordinates plus an opacity. Another takes the same region as floats without an opacity,
        /// and two take it as a RectangleF.
        /// </summary>
        void DrawImage(
          ImageFrame image,
          Rectangle destination,
          int sourceX,
          int sourceY,
          int sourceWidth,
          int sourceHeight,
          MeasurementUnit unit,
          float opacity);

        void DrawImage(
          ImageFrame image,
          Rectangle destination,
          RectangleF source,
          MeasurementUnit unit);

        void DrawImage(ImageFrame image, float x, float y);

        void DrawImage(
          ImageFrame image,
          float x,
          float y,
          float opacity);

        void DrawImage(ImageFrame image, int x, int y, int width, int height);

        void DrawImage(
          ImageFrame image,
          Rectangle destination,
          float sourceX,
          float sourceY,
          float sourceWidth,
          float sourceHeight,
          MeasurementUnit unit);

        void DrawImage(
          ImageFrame image,
          RectangleF destination,
          RectangleF source,
          MeasurementUnit unit);

        void DrawOval(
          Canvas canvas,
          float x,
          float y,
          float width,
          float height);

        void DrawPolygon(
          Canvas canvas,
          PointData[] points);

        void ApplyMatrix(Canvas canvas, Matrix matrix);

        void DrawLines(
          Canvas canvas,
          PointData[] points);

        void FillRectangle(
          Canvas canvas,
          float x,
          float y,
          float width,
          float height);

        /// <summary>
        /// noWrap is optional with a default of false. C# copies that default into each call site
        /// at compile time, so changing it affects only callers compiled afterward.
        /// </summary>
        void DrawText(
          string text,
          FontSpec font,
          TextTarget target,
          RectangleF layoutRectangle,
          TextLayout layout,
          bool noWrap = false);

        void DrawTextRect(
          TextTarget target,
          float x,
          float y,
          float width,
          float height);

        void SetTransform(TextTarget target, Matrix matrix);

        void DrawArc(
          TextTarget target,
          float x,
          float y,
          float width,
          float height,
          float startAngle,
          float sweepAngle);

        void DrawPoints(
          TextTarget target,
          PointData[] points);

        void FillSegment(
          TextTarget target,
          float x,
          float y,
          float width,
          float height);

        bool IntersectsRect(float x, float y, float width, float height);

        TextMetrics MeasureText(
          string text,
          FontSpec font,
          TextLayout layout);

        void Flush();

        void EndFrame();

        /// <summary>
        /// RestoreState accepts the SavedState object that SaveState returns, so a caller keeps
        /// that object between the two calls.
        /// </summary>
        void RestoreState(SavedState state);

        void SetRotation(float angle);

        SavedState SaveState();

        void Translate(float dx, float dy);

        /// <summary>
        /// The clip can be set from an integer Rectangle, a RectangleF or a Matrix, and each form
        /// is paired with a SetOperation.
        /// </summary>
        void SetClip(Rectangle rect, SetOperation operation);

        void SetClip(RectangleF rect, SetOperation operation);

        void SetClip(
          Matrix matrix,
          SetOperation operation);

        void Scale(float sx, float sy);

        float GetLineSpacing(FontSpec font);

        RectangleF MeasureTextBounds(
          string text,
          FontSpec font,
          RectangleF layoutRectangle,
          TextLayout layout);

        void ResetClip(Rectangle bounds);

        void ResetTransform();

        void BeginBatch();

        void EndBatch();

        /// <summary>
        /// CreateFrame turns a Bitmap into the ImageFrame type that the ImageFrame-based DrawImage
        /// overloads accept, and ReleaseFrame takes such a frame back.
        /// </summary>
        ImageFrame CreateFrame(Bitmap bitmap);

        void ReleaseFrame(ImageFrame frame);

        /// <summary>
        /// This overload and the next draw from another IGraphicsContext instead of an ImageFrame.
        /// IsCompatible compares one context with another, and CreateChild returns a new context of
        /// the given width and height.
        /// </summary>
        void DrawImage(
          IGraphicsContext source,
          float destX,
          float destY,
          float destWidth,
          float destHeight,
          float srcX,
          float srcY,
          float srcWidth,
          float srcHeight,
          MeasurementUnit unit,
          float opacity);

        void DrawImage(
          IGraphicsContext source,
          float x,
          float y);

        IGraphicsContext CreateChild(int width, int height);

        bool IsCompatible(IGraphicsContext other);
    }


    /// <summary>
    /// Json is 0, so it is the value of an unset field; None comes last with the value 2, not zero.
    /// </summary>
    internal enum SerializationFormat
    {
        Json,
        Xml,
        None,
    }

    /// <summary>
    /// Tile is 0 and Clamp is 4; the three flip variants lie between them.
    /// </summary>
    internal enum WrapStyle
    {
        Tile,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp,
    }

    /// <summary>
    /// Clear, Append and Reverse return IFluentSequence&lt;T&gt; instead of void, so calls can
    /// chain. Callers should use the returned sequence, because the interface does not say whether
    /// the receiver itself changes.
    /// </summary>
    internal interface IFluentSequence<T> : IEnumerable<T>, System.Collections.IEnumerable
    {
        IFluentSequence<T> Clear();

        T Last();

        IFluentSequence<T> Append(T item);

        IFluentSequence<T> Reverse();
    }

    /// <summary>
    /// A helper interface to facilitate creating form instances.
    /// </summary>
    internal interface IFormFactory
    {
        /// <summary>
        ///  Ensures the specified form is created and shown.
        /// </summary>
        /// <typeparam name="TForm">The type of the form.</typeparam>
        /// <param name="title">The title.</param>
        void CreateForm<TForm>(string title) where TForm : Form, new();

        /// <summary>
        ///  Ensures the specified form is created and shown.
        /// </summary>
        /// <typeparam name="TForm">The type of the form.</typeparam>
        /// <param name="title">The title.</param>
        /// <param name="formFactory">The form factory.</param>
        void CreateForm<TForm>(string title, Func<TForm> formFactory) where TForm : Form;
    }

    /// <summary>
    /// Replace is the zero member, so an unset ConflictAction reads as Replace.
    /// </summary>
    internal enum ConflictAction
    {
        Replace,
        Ignore,
        Error,
    }

    /// <summary>
    /// None is 0, BeginControl is 1 and SetCompositingMode, the last member, is 30. New codes
    /// appended at the end keep the earlier values stable, while inserted ones renumber everything
    /// after them.
    /// </summary>
    internal enum RenderCommand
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
        SetCompositingMode,
    }

    /// <summary>
    /// Has the same members in the same order as LoadBehaviorAlt, so a cast between the two maps
    /// Ignore to Ignore (0) and Load to Load (1).
    /// </summary>
    internal enum LoadBehavior
    {
        Ignore,
        Load,
    }

    /// <summary>Defines flags that are passed to the SendMessageTimeout method.</summary>
    [Flags]
    internal enum SendMessageTimeoutFlags : uint
    {
        /// <summary>
        /// SMTO_NORMAL is 0, so Enum.HasFlag(SMTO_NORMAL) is true for every value; test for it by
        /// equality instead.
        /// </summary>
        SMTO_NORMAL = 0,
        /// <summary>
        /// In the Win32 call, this flag stops the calling thread from processing other requests
        /// until the call returns.
        /// </summary>
        SMTO_BLOCK = 1,
        /// <summary>
        /// Makes the Win32 call return without waiting when the receiving thread appears to be
        /// hung.
        /// </summary>
        SMTO_ABORTIFHUNG = 2,
        /// <summary>
        /// With this flag, the Win32 call does not return on timeout while the receiving thread
        /// keeps processing messages.
        /// </summary>
        SMTO_NOTIMEOUTIFNOTHUNG = 8,
    }

    /// <summary>
    /// Specifies the JIT (Just-In-Time) compiler that the .NET common language runtime uses.
    /// </summary>
    internal enum JitMode
    {
        /// <summary>
        /// Indicates no preference.
        /// </summary>
        Default,
        /// <summary>
        /// Indicates the legacy JIT compiler.
        /// </summary>
        LegacyJit,
        /// <summary>
        /// Indicates the RyuJIT compiler.
        /// </summary>
        RyuJit,
        /// <summary>
        /// Indicates a compiler using the LLVM toolchain.
        /// </summary>
        Llvm,
    }

    /// <summary>
    /// Receives an object, a StreamingContext and an ErrorContext and returns void, so a handler
    /// can respond only through those arguments or its own state.
    /// </summary>
    internal delegate void SerializationErrorCallback(
      object o, 
      StreamingContext context, 
      ErrorContext errorContext);

    /// <summary>
    /// Merges IStringifier and IConverter and adds FormatName, so any implementation must supply
    /// all three contracts.
    /// </summary>
    internal interface ITextFormatter : IStringifier, IConverter
    {
        string FormatName(NameToken name);
    }

    [Flags]
    internal enum ContainerKinds
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        /// <summary>
        /// All equals Objects | Arrays (1 | 2 = 3), so All.HasFlag(Arrays) is true. A new kind on
        /// bit 4 would fall outside All unless All is widened.
        /// </summary>
        All = 3,
    }

    internal enum OutputFormatting
    {
        None,
        Indented,
    }

    [Flags]
    internal enum FileAccess
    {
        /// <summary>
        /// Because None is 0, HasFlag(FileAccess.None) is true for any value.
        /// </summary>
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        /// <summary>
        /// UpdatedContent is 6, which is ModifyExistingContent (2) plus bit 4, a bit with no member
        /// of its own. UpdatedContent.HasFlag(ModifyExistingContent) is therefore true, while
        /// ModifyExistingContent.HasFlag(UpdatedContent) is false.
        /// </summary>
        UpdatedContent = 6,
    }

    /// <summary>Defines the access rights to use when creating the file mapping object.</summary>
    [Flags]
    internal enum SectionAccessRights : uint
    {
        /// <summary>
        /// StandardRights occupies the bits 0xF0000, while the specific rights use the low values 1
        /// to 16, so they combine with OR without overlap: StandardRights | MapRead | MapWrite is
        /// 0xF0006.
        /// </summary>
        StandardRights = 983040, // 0x000F0000
        Query = 1,
        MapWrite = 2,
        MapRead = 4,
        MapExecute = 8,
        SectionExtendSize = 16, // 0x00000010
    }


    /// <summary>
    /// Specifies a navigation-aid type.
    /// </summary>
    internal enum NavigationAidType
    {
        /// <summary>
        /// VOR is 0 and the enum has no None member, so an unset field reads as VOR.
        /// </summary>
        VOR,
        ADF,
        Locator,
        ILS,
    }

    /// <summary>
    /// TInput is contravariant, so an executor for object can serve where one for string is
    /// expected. The next delegate passes control onward and yields a Task&lt;TResult&gt;; an
    /// implementation may await it, wrap its result, or return without calling it.
    /// </summary>
    internal interface IAsyncExecutor<in TInput, TResult>
    {
        Task<TResult> ExecuteAsync(
          TInput input,
          CancellationToken cancellationToken,
          Func<Task<TResult>> next);
    }

    internal enum DateKind
    {
        None,
        DateTime,
        DateTimeOffset,
    }

    /// <summary>
    /// The constraint ties TRequest to IResultBase&lt;TResult&gt;, so the compiler rejects a
    /// request type whose result type differs from TResult.
    /// </summary>
    internal interface IValidatedExecutor<in TRequest, TResult> where TRequest : IResultBase<TResult>
    {
        Task<TResult> ExecuteAsync(TRequest request, CancellationToken cancellationToken);
    }

    internal enum RegionKind
    {
        None,
        Rectangle,
        Path,
    }

    /// <summary>
    /// None is 0, and the remaining commands follow alphabetically, ending with Transform at 12.
    /// </summary>
    internal enum PathSegmentCommand
    {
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
    /// Also inherits IReadOnlyList&lt;T&gt;, so it offers an indexer and Count beside these
    /// members. Project, GetRange and FindAll return a ReadOnlyView rather than a list.
    /// </summary>
    internal interface IReadOnlyCollectionEx<T> : IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        ReadOnlyView<TResult> Project<TResult>(Func<T, TResult> selector);

        void ForEachItem(Action<T> action);

        ReadOnlyView<T> GetRange(int index, int count);

        void AddRange(T[] array);

        void CopyTo(T[] array, int arrayIndex);

        void AddRange(int index, T[] array, int arrayIndex, int count);

        bool Exists(Predicate<T> match);

        T FindItem(Predicate<T> match);

        ReadOnlyView<T> FindAll(Predicate<T> match);

        int FindIndex(Predicate<T> match);

        /// <summary>
        /// The three FindIndex overloads, like the three FindLastIndex overloads, differ only in
        /// whether a startIndex and a count narrow the searched range.
        /// </summary>
        int FindIndex(int startIndex, Predicate<T> match);

        int FindIndex(int startIndex, int count, Predicate<T> match);

        T FindLast(Predicate<T> match);

        int FindLastIndex(Predicate<T> match);

        int FindLastIndex(int startIndex, Predicate<T> match);

        int FindLastIndex(int startIndex, int count, Predicate<T> match);

        bool TrueForAll(Predicate<T> match);

        int BinarySearch(T item);

        int BinarySearch(T item, IComparer<T> comparer);

        int BinarySearch(int index, int count, T item, IComparer<T> comparer);
    }

    internal enum MergeMode
    {
        Concat,
        Union,
        Replace,
        Merge,
    }

    internal enum CapStyle
    {
        None,
        Path,
        AdjustableArrow,
    }

    /// <summary>
    /// None (0) is separate from Success, so a ParseResult left unset never reads as success.
    /// </summary>
    internal enum ParseResult
    {
        None,
        Success,
        Overflow,
        Invalid,
    }

    /// <summary>
    /// Solid is 0 and Custom, the last member, is 5.
    /// </summary>
    internal enum LineDashStyle
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot,
        Custom,
    }

    internal enum LoadBehaviorAlt
    {
        Ignore,
        Load,
    }

    internal interface IDepthSettable
    {
        void SetDepth(int depth);
    }

    internal enum TokenKind
    {
        None,
        Object,
        Array,
        Constructor,
    }

    internal enum EscapeMode
    {
        Default,
        EscapeNonAscii,
        EscapeHtml,
    }

    /// <summary>
    /// Arrays pass both ways: CreateBuffer hands one out for a requested size and ReturnBuffer
    /// takes one back.
    /// </summary>
    internal interface IBufferProvider<T>
    {
        T[] CreateBuffer(int size);

        void ReturnBuffer(T[] array);
    }

    internal enum NumericPrecision
    {
        Double,
        Decimal,
    }

    /// <summary>
    /// The interface both is an IStringProcessor and takes another one through Attach, so
    /// transformers can be stacked.
    /// </summary>
    internal interface IStringTransformer : IStringProcessor
    {
        void Attach(
          IStringProcessor inner);

        string Escape(string value);
    }

    internal enum ReferenceMode
    {
        OptOut,
        OptIn,
        Fields,
    }

    /// <summary>
    /// Each key is a const string, so its value is compiled into every place that uses it.
    /// </summary>
    internal static class ProcessorQueryFields
    {
        internal const string LogicalProcessorCountKey = "NumberOfLogicalProcessors";
        internal const string CoreCountKey = "NumberOfCores";
        internal const string NameKey = "Name";
        internal const string MaxClockSpeedKey = "MaxClockSpeed";
    }

    /// <summary>
    /// None (0) is separate from Completed, so an unset status does not read as finished.
    /// </summary>
    internal enum OperationStatus
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted,
    }

    /// <summary>
    /// Provides means to compare properties of objects of type 
    /// <typeparamref name="T" />.
    /// </summary>
    /// <typeparam name="T">Specifies the type of the objects being compared.</typeparam>
    internal interface IComparerSource<in T>
    {
        /// <summary>
        /// Gets the underlying <see cref="T:System.Collections.Generic.IEqualityComparer`1" />.
        /// </summary>
        IEqualityComparer<T> Comparer { get; }
    }

    /// <summary>
    /// An immutable (inherently thread-safe) object that provides high performance access to index, insert and remove nodes by index closely matching System.Collections.Generic.List&lt;T&gt; in terms of operations and performance.
    /// </summary>
    /// <typeparam name="T">The type of value to be stored in the list.</typeparam>
    internal interface IFluentList<T> : IEnumerable<T>, System.Collections.Generic.IReadOnlyList<T>, System.Collections.Generic.IReadOnlyCollection<T>, System.Collections.IEnumerable
    {
        /// <summary>
        /// Every change method returns an IFluentList&lt;T&gt;, so callers must keep the returned
        /// list to see the result of the change.
        /// </summary>
        IFluentList<T> Clear();

        /// <summary>
        /// IndexOfRange and LastIndexOfRange take an explicit start index, a count and an equality
        /// comparer instead of relying on defaults.
        /// </summary>
        int IndexOfRange(T item, int index, int count, IEqualityComparer<T> equalityComparer);

        int LastIndexOfRange(T item, int index, int count, IEqualityComparer<T> equalityComparer);

        IFluentList<T> Append(T value);

        IFluentList<T> Concatenate(IEnumerable<T> items);

        IFluentList<T> InsertItem(int index, T element);

        IFluentList<T> InsertRange(int index, IEnumerable<T> items);

        /// <summary>
        /// Remove, Except and Replace also take an IEqualityComparer&lt;T&gt;, which decides which
        /// items count as equal.
        /// </summary>
        IFluentList<T> Remove(T value, IEqualityComparer<T> equalityComparer);

        IFluentList<T> RemoveAll(Predicate<T> match);

        IFluentList<T> Except(IEnumerable<T> items, IEqualityComparer<T> equalityComparer);

        IFluentList<T> RemoveRange(int index, int count);

        IFluentList<T> RemoveAt(int index);

        IFluentList<T> SetItem(int index, T value);

        IFluentList<T> Replace(T oldValue, T newValue, IEqualityComparer<T> equalityComparer);
    }


    /// <summary>
    /// Allows to get the underlying array of the buffer.
    /// </summary>
    internal interface IItemsHolder
    {
        /// <summary>
        /// Gets the array wrapped by this buffer.
        /// </summary>
        Array Items { get; }
    }

    /// <summary>
    /// None is the zero member, so an unset BrushKind reads as None rather than Solid.
    /// </summary>
    internal enum BrushKind
    {
        None,
        Solid,
        Hatch,
        Texture,
    }

}
