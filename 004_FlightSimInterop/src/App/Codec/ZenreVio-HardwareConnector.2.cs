/*
 * Declares the shared vocabulary of the codec layer: a drawing-surface contract, small service
 * interfaces, delegates, enums of named codes and bit flags, and fixed-layout structs marked for
 * marshaling to native memory. None of these types holds logic, so behaviour lives in whatever
 * implements the interfaces. The only static state is a per-thread dictionary keyed by Type. Enum
 * numbers and struct field order matter wherever values cross into native code or stored data, so
 * reordering members changes what is read or written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Microsoft.Win32.SafeHandles;
using log4net.Core;

namespace App.Codec
{
	/// <summary>
	/// Being IDisposable, a surface is released through Dispose; its state calls pair by signature,
	/// with the parameterless Restore going with Save and RestoreState taking the handle that
	/// SaveState returned.
	/// </summary>
	internal interface IGraphicsSurface : IDisposable
	{
		void ApplyContainer(ContainerHandle container);

		void DrawArc(PenHandle pen, float x, float y, float width, float height, float startAngle, float sweepAngle);

		void DrawCurve(PenHandle pen, PointBuffer[] points, float tension);

		void DrawRectangle(PenHandle pen, float x, float y, float width, float height);

		void DrawImage(GraphicsHandle image, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, ImageAttributesHandle attributes, float opacity);

		void DrawImage(GraphicsHandle image, Rectangle destination, RectangleF source, ImageAttributesHandle attributes);

		void DrawImage(GraphicsHandle image, float x, float y);

		void DrawImage(GraphicsHandle image, int x, int y, int width, int height);

		void DrawImage(GraphicsHandle image, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageAttributesHandle attributes);

		void DrawImage(GraphicsHandle image, RectangleF destination, RectangleF source, ImageAttributesHandle attributes);

		void DrawLine(PenHandle pen, float x1, float y1, float x2, float y2);

		void DrawLines(PenHandle pen, PointBuffer[] points);

		void DrawPath(PenHandle pen, PathHandle path);

		void DrawPolygon(PenHandle pen, PointBuffer[] points);

		void DrawEllipse(PenHandle pen, float x, float y, float width, float height);

		/// <summary>
		/// The default false for option is compiled into each call site, so changing it reaches
		/// only callers that are rebuilt.
		/// </summary>
		void DrawString(string text, FontHandle font, BrushHandle brush, RectangleF layout, StringFormatHandle format, bool option = false);

		void FillEllipse(BrushHandle brush, float x, float y, float width, float height);

		void FillPath(BrushHandle brush, PathHandle path);

		void FillPie(BrushHandle brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

		void FillPolygon(BrushHandle brush, PointBuffer[] points);

		void FillRectangle(BrushHandle brush, float x, float y, float width, float height);

		bool IsVisible(float x, float y, float width, float height);

		TextLayoutResult MeasureString(string text, FontHandle font, StringFormatHandle format);

		void Save();

		void Restore();

		void RestoreState(GraphicsStateHandle state);

		void RotateTransform(float angle);

		GraphicsStateHandle SaveState();

		void ScaleTransform(float scaleX, float scaleY);

		void SetClip(Rectangle rect, ClipCombineMode mode);

		void SetClip(RectangleF rect, ClipCombineMode mode);

		void SetClip(PathHandle path, ClipCombineMode mode);

		void TranslateTransform(float dx, float dy);

		float GetFontHeight(FontHandle font);

		RectangleF MeasureStringBounds(string text, FontHandle font, RectangleF layout, StringFormatHandle format);

		void IntersectClip(Rectangle rect);

		void ResetClip();

		void ResetTransform();

		void Flush();

		GraphicsHandle CreateFromBitmap(Bitmap bitmap);

		void ReleaseGraphics(GraphicsHandle graphics);

		void DrawImage(IGraphicsSurface surface, float sourceX, float sourceY, float sourceWidth, float sourceHeight, float destinationX, float destinationY, float destinationWidth, float destinationHeight, ImageAttributesHandle attributes, float opacity);

		void DrawImage(IGraphicsSurface surface, float x, float y);

		IGraphicsSurface CreateSubSurface(int width, int height);

		bool IsCompatible(IGraphicsSurface other);
	}

	/// <summary>
	/// Members count up from zero by position, so None is 0 and the value of an unset field; these
	/// are distinct codes rather than bit flags, even though And and Or sit among them.
	/// </summary>
	internal enum ComparisonOperator
    {
        None,
        Equals,
        NotEquals,
        Exists,
        LessThan,
        LessThanOrEquals,
        GreaterThan,
        GreaterThanOrEquals,
        And,
        Or,
        RegexEquals,
        StrictEquals,
        StrictNotEquals
    }

    internal enum CompatibilityLevel
    {
        Pure,
        FSExtended,
        ProSimExtended
    }

    public enum DateHandling
    {
        None,
        DateTime,
        DateTimeOffset
    }

    internal enum MemberSerializationMode
    {
        OptOut,
        OptIn,
        Fields
    }

    internal enum ImageWrapMode
    {
        Tile,
        TileFlipX,
        TileFlipY,
        TileFlipXY,
        Clamp
    }

    internal enum DeviceState
    {
        Inop,
        StandBy,
        ComInProg
    }

    /// <summary>
    /// As a struct this is copied by value, but every copy refers to the same SafeFileHandle
    /// object, and only that handle, not the raw IntPtr beside it, releases anything on Dispose or
    /// finalization.
    /// </summary>
    internal struct DeviceHandleInfo
    {
        internal IntPtr Handle;

        internal SafeFileHandle FileHandle;

        internal int Options;
    }

    internal enum RteMode
    {
        Rte
    }

    internal enum DataFormat
    {
        Json,
        Xml
    }

    internal interface ILinkedStateHolder
    {
        void SetLinkedState(LinkedState state, bool value);

        LinkedState GetLinkedState();
    }

    internal interface IJrkParameterAccess
    {
        void SetParameter(Pololu.Jrk.jrkParameter parameter, uint value);

        uint GetParameter(Pololu.Jrk.jrkParameter parameter);
    }

    internal interface IPriorityTarget
    {
        void SetPriority(int priority);
    }

    /// <summary>
    /// StandardRights is 983040, which is 0xF0000, bits 16 to 19, so it never overlaps the specific
    /// rights valued 1 to 16; combining with | keeps them apart, for example Query | MapRead is 5.
    /// </summary>
    [Flags]
    internal enum SectionAccessRights : uint
    {
        StandardRights = 983040U,
        Query = 1U,
        MapWrite = 2U,
        MapRead = 4U,
        MapExecute = 8U,
        SectionExtendSize = 16U
    }

    /// <summary>
    /// Shaped like Func&lt;TResult&gt; but a distinct delegate type, so a Func instance cannot be
    /// passed where this is expected without wrapping it.
    /// </summary>
    internal delegate TResult ValueProducer<TResult>();

    internal interface IErrorLogger
    {
        void LogError(string message, Exception exception, ErrorCode errorCode);

        void LogError(string message, Exception exception);

        void LogError(string message);
    }

    public enum OutputFormatting
    {
        None,
        Indented
    }

    internal interface IValueConverter
    {
        ConverterOutput Convert(ConverterInput input, string value);
    }

    internal enum ChoiceKind
    {
        FirstChoice,
        SecondChoice,
        ThirdChoice
    }

    internal enum CacheStorageMode
    {
        Uncompressed,
        Static,
        Dynamic
    }

    public enum SelectionMode
    {
        RANDOM
    }

    /// <summary>
    /// Ignore is 0, meaning no bits set, so HasFlag(Ignore) is true for every value; test for
    /// Ignore with == instead.
    /// </summary>
    [Flags]
    public enum ConflictPolicy
    {
        Ignore = 0,
        Merge = 1
    }

    /// <summary>
    /// Pack = 1 leaves no padding, so the native size is 2 + 2 + 2 + 1 + 1 = 8 bytes, with fields
    /// at offsets 0, 2, 4, 6 and 7 in declared order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct PackedHeader
    {
        public ushort Code;

        public short Delta;

        public short Offset;

        public byte Kind;

        public byte Level;
    }

    internal interface IObjectWriter
    {
        void WriteValue(WriterContext context, object value, TextWriter writer);
    }

    internal enum TimeZoneSpec
    {
        Unspecified,
        Utc,
        LocalWestOfUtc,
        LocalEastOfUtc
    }

    /// <summary>
    /// Stored as one byte; unnamed members number by position, so Binary is 0 through Md5 at 5,
    /// while UserDefined jumps to 128. Any use of the Obsolete members raises compiler warnings.
    /// </summary>
    internal enum BsonBinarySubtype : byte
    {
        Binary,
        Function,
        [Obsolete("This type has been deprecated in the BSON specification. Use Binary instead.")]
        BinaryOld,
        [Obsolete("This type has been deprecated in the BSON specification. Use Uuid instead.")]
        UuidOld,
        Uuid,
        Md5,
        UserDefined = 128
    }

    internal interface IActivatable
    {
        bool IsActive();

        void Refresh();
    }

    internal interface ILogEventFormatter
    {
        void Format(TextWriter writer, LoggingEvent loggingEvent);
    }

    /// <summary>
    /// Each named style is one bit, so Bold | Italic is 3 and Regular, being 0, means no bits set.
    /// </summary>
    [Flags]
    internal enum FontStyleFlags
    {
        Regular = 0,
        Bold = 1,
        Italic = 2,
        Underline = 4,
        Strikeout = 8
    }

    /// <summary>
    /// Four one-byte fields with no padding give a native layout of exactly 4 bytes in red, green,
    /// blue, alpha order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ColorBytes
    {
        public byte Red;

        public byte Green;

        public byte Blue;

        public byte Alpha;
    }

    internal static class ThreadTypeCache
    {
        /// <summary>
        /// ThreadStatic gives each thread its own field, so no locking is needed, but every thread
        /// starts with null and must create its dictionary before first use.
        /// </summary>
        [ThreadStatic]
        internal static Dictionary<Type, object> ValuesByType;
    }

    public enum OperatingMode
    {
        NORMAL,
        SETUP,
        LIGHTTEST
    }

    /// <summary>
    /// Values are sparse codes, not flags: unnamed members follow the one before, so axHOMINGSTART
    /// is 11, axHOMINGSEARCH 12, axHOMINGBACK 13, axPROBESTART 15 and axPROBESEARCH 16. A raw
    /// number outside the listed ones still casts but matches no name.
    /// </summary>
    internal enum AxisState
    {
        axSTOPPED,
        axREADY,
        axRUNNING = 2,
        axBUFFER = 5,
        axHOME = 10,
        axHOMINGSTART,
        axHOMINGSEARCH,
        axHOMINGBACK,
        axPROBED = 14,
        axPROBESTART,
        axPROBESEARCH,
        axERROR = 20,
        axLIMIT = 30
    }

    /// <summary>
    /// Each value is a single bit, with access_analogIn taking 2 by position, so values combine
    /// with |; for example access_IO | access_Encoders is 257. Without [Flags], ToString on a
    /// combination prints the number rather than the names.
    /// </summary>
    internal enum DeviceAccessFlags
    {
        access_IO = 1,
        access_analogIn,
        access_PWMOut = 4,
        access_MatrixKB = 8,
        access_I2CMatrixKB = 16,
        access_I2CMatrixKBLED = 32,
        access_LEDMatrix = 64,
        access_PoExtBus = 128,
        access_Encoders = 256,
        access_Counters = 512,
        access_LCD = 1024,
        access_Sensors = 2048,
        access_PoIL = 4096,
        access_PoILcore = 8192
    }

    /// <summary>
    /// With byte-only fields the marshaled size is 100 + 10 + 4 + 1 + 1 = 116 bytes. Each array is
    /// copied as exactly SizeConst bytes, and marshaling to native memory throws when an array's
    /// length differs.
    /// </summary>
    internal struct ConfigBlock
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public byte[] Payload;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] Identifier;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] Signature;

        public byte Revision;

        public byte Checksum;
    }

    public interface IPropertyAccessor
    {
        object GetMember(object target, string name);

        string DescribeDifference(object first, object second);

        bool AreEqual(object first, object second);

        void SetMember(object target, string name, object value);
    }

    /// <summary>
    /// The marshaled size is 4 + 16 + 16 + 1 + 1 = 38 bytes; as with ConfigBlock, Serial and Key
    /// must hold exactly 16 bytes when written to native memory, and reading back creates new
    /// 16-byte arrays.
    /// </summary>
    internal struct DeviceIdentity
    {
        public byte Status;

        public byte Mode;

        public byte Unit;

        public byte Count;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Serial;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] Key;

        public byte Reserved;

        public byte Tag;
    }

    internal interface IItemSource
    {
        ReadOnlyCollection<CollectionItem> GetItems();
    }

    internal enum OperationStatus
    {
        None,
        Completed,
        Error,
        TimedOut,
        Aborted
    }

    /// <summary>
    /// Many names match IGraphicsSurface calls, numbered by position from None at 0 to
    /// SetCompositingMode at 30. If these numbers are stored, new members belong only at the end so
    /// existing records keep their meaning.
    /// </summary>
    internal enum MetafileRecordType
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

    internal delegate LoggerInstance LoggerFactory(ILogSink logger);

    internal enum OptionChoice
    {
        FirstOption,
        SecondOption,
        ThirdOption
    }

    internal enum AuthScheme
    {
        GENERIC_V2,
        AWS
    }

    internal interface IMemberFilter
    {
        bool IsFilterMatch(MemberInfo member);
    }

    /// <summary>
    /// Single-bit values, with aoSWITCH_LIMIT_P at 2 by position; each INVERT bit sits five places
    /// above the switch of the same name, so 1, 2 and 4 shifted left by 5 give 32, 64 and 128.
    /// </summary>
    internal enum SwitchFlags
    {
        aoSWITCH_LIMIT_N = 1,
        aoSWITCH_LIMIT_P,
        aoSWITCH_HOME = 4,
        aoSWITCH_COMBINED_LN_H = 8,
        aoSWITCH_COMBINED_LP_H = 16,
        aoSWITCH_INVERT_LIMIT_N = 32,
        aoSWITCH_INVERT_LIMIT_P = 64,
        aoSWITCH_INVERT_HOME = 128
    }
}
