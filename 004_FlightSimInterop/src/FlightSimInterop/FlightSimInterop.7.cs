/*
 * Declares data shapes for native interop, drawing, logging, collections and device control, with
 * no method bodies and no shared state, so nothing here enforces an order of calls. The structs
 * with marshaling attributes fix byte layouts for exchange with unmanaged memory. The enums supply
 * numeric codes, several of them single-bit values meant to be OR'd. The interfaces define
 * contracts that other types implement.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using log4net.Core;
using Microsoft.Win32.SafeHandles;

namespace FlightSimInterop
{
	/// <summary>
	/// Without a StructLayout attribute this struct marshals sequentially with default packing: the
	/// seven one-byte flags take offsets 0 to 6 and NameBuffer takes 7 to 19. That places Width at
	/// 20 and Height at 24, for 28 bytes in all. The flags are bytes rather than bool so each stays
	/// one byte. NameBuffer is marshaled as 13 inline bytes, and it is null until a caller assigns
	/// it.
	/// </summary>
	internal struct ControlStateBlock
	{
		[MarshalAs(UnmanagedType.U1)]
		public byte IsEnabled;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsVisible;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsSelected;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsActive;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsReady;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsDirty;

		[MarshalAs(UnmanagedType.U1)]
		public byte IsVerified;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
		public byte[] NameBuffer;

		[MarshalAs(UnmanagedType.I4)]
		public int Width;

		[MarshalAs(UnmanagedType.I4)]
		public int Height;
	}

	/// <summary>
	/// Pack 1 removes padding, so the native image is exactly 2 + 2 + 2 + 1 = 7 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct PacketHeader
	{
		public ushort Major;

		public ushort Minor;

		public ushort Build;

		public byte Revision;
	}

	internal interface IShapeVisitor
	{
		void VisitOutline(IStatusListener listener);

		void VisitFill(IStatusListener listener);
	}

	/// <summary>
	/// DEFAULT is zero, so testing it with HasFlag is always true; compare against zero directly
	/// instead.
	/// </summary>
	[Flags]
	internal enum BufferFlags
	{
		DEFAULT = 0,
		BLOCK = 1
	}

	/// <summary>
	/// Success and progress codes are zero or positive and errors are negative, so a sign test
	/// separates failure from the rest. The two buffer sizes differ by a factor of 16 (16384 versus
	/// 1024).
	/// </summary>
	internal static class StatusCodes
	{
		public const int MaxDepth = 15;

		public const int MaxLevel = 15;

		public const int Ok = 0;

		public const int Pending = 1;

		public const int Complete = 2;

		public const int ErrorInvalidArgument = -2;

		public const int ErrorNotFound = -3;

		public const int ErrorAccessDenied = -5;

		public const int FlagLargeBuffer = 16384;

		public const int FlagSmallBuffer = 1024;
	}

	/// <summary>
	/// Save hands back a RenderState that Restore later takes, so the pair brackets temporary
	/// changes to transform or clip. CreateLayer returns another IDisposable context, and the
	/// DrawImage overloads that take an IDrawingContext can composite it onto this one.
	/// IsCompatible is the query to use before mixing two contexts.
	/// </summary>
	internal interface IDrawingContext : IDisposable
	{
		void Clear(RenderColor color);

		void DrawArc(RenderPen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);

		void DrawCurve(RenderPen pen, RenderPoint[] points, float tension);

		void DrawEllipse(RenderPen pen, float x, float y, float width, float height);

		void DrawImage(RenderImage image, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, RenderUnit unit, float opacity);

		void DrawImage(RenderImage image, Rectangle destination, RectangleF source, RenderUnit unit);

		void DrawImage(RenderImage image, float x, float y);

		void DrawImage(RenderImage image, float x, float y, float opacity);

		void DrawImage(RenderImage image, int x, int y, int width, int height);

		void DrawImage(RenderImage image, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, RenderUnit unit);

		void DrawImage(RenderImage image, RectangleF destination, RectangleF source, RenderUnit unit);

		void DrawLine(RenderPen pen, float x1, float y1, float x2, float y2);

		void DrawLines(RenderPen pen, RenderPoint[] points);

		void DrawPath(RenderPen pen, RenderPath path);

		void DrawPolygon(RenderPen pen, RenderPoint[] points);

		void DrawRectangle(RenderPen pen, float x, float y, float width, float height);

		/// <summary>
		/// When clip is not passed it defaults to false.
		/// </summary>
		void DrawString(string text, RenderFont font, RenderBrush brush, RectangleF layout, RenderTextFormat format, bool clip = false);

		void FillEllipse(RenderBrush brush, float x, float y, float width, float height);

		void FillPath(RenderBrush brush, RenderPath path);

		void FillPie(RenderBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

		void FillPolygon(RenderBrush brush, RenderPoint[] points);

		void FillRectangle(RenderBrush brush, float x, float y, float width, float height);

		bool IsVisible(float x, float y, float width, float height);

		RenderSize MeasureString(string text, RenderFont font, RenderTextFormat format);

		void ResetClip();

		void ResetTransform();

		void Restore(RenderState state);

		void RotateTransform(float angle);

		RenderState Save();

		void ScaleTransform(float scaleX, float scaleY);

		void SetClip(Rectangle rectangle, RenderCombineMode mode);

		void SetClip(RectangleF rectangle, RenderCombineMode mode);

		void SetClip(RenderPath path, RenderCombineMode mode);

		void TranslateTransform(float dx, float dy);

		float GetFontHeight(RenderFont font);

		RectangleF MeasureStringBounds(string text, RenderFont font, RectangleF layout, RenderTextFormat format);

		void Invalidate(Rectangle area);

		void BeginDraw();

		void EndDraw();

		void Flush();

		RenderImage CreateImage(Bitmap bitmap);

		void ReleaseImage(RenderImage image);

		void DrawImage(IDrawingContext source, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, RenderUnit unit, float opacity);

		void DrawImage(IDrawingContext source, float x, float y);

		IDrawingContext CreateLayer(int width, int height);

		bool IsCompatible(IDrawingContext other);
	}

	public enum XmlFormatting
	{
		None,
		Indented
	}

	internal enum TimeZoneKind2
	{
		Unspecified,
		Utc,
		LocalWestOfUtc,
		LocalEastOfUtc
	}

	/// <summary>
	/// Only ZLIB has an explicit value, so DEFLATE is 1951 and GZIP is 1952; inserting a member
	/// between them shifts these numbers.
	/// </summary>
	internal enum CompressionFormat
	{
		ZLIB = 1950,
		DEFLATE,
		GZIP
	}

	internal enum MediaRangeKind
	{
		None,
		SubtypeMediaRange,
		AllMediaRange
	}

	internal interface IAttributeProvider
	{
		IList<Attribute> GetAttributes(bool inherit);

		IList<Attribute> GetAttributes(Type attributeType, bool inherit);
	}

	internal enum DigestKind
	{
		Unspecified = 0
	}

	internal enum UpsertMode
	{
		AddOnly,
		AddOrUpdate
	}

	/// <summary>
	/// Every value is a distinct power of two, from 2^0 up to 2^26, so commands can be OR'd into
	/// one mask. There is no Flags attribute, though, so ToString of a combined value prints the
	/// number rather than the names.
	/// </summary>
	internal enum DeviceCommand
	{
		GetDeviceData = 1,
		GetPinConfiguration = 32,
		SetPinConfiguration = 64,
		GetPeripheralConfiguration = 128,
		SetPeripheralConfiguration = 256,
		GetDigitalPinValues = 1024,
		SetDigitalPinValues = 2048,
		GetAnalogPinValues = 32768,
		GetEncoderValues = 65536,
		GetDigitalCounterValues = 131072,
		SetPWMOutputs = 262144,
		SetEncoderValues = 524288,
		GetMatrixKeyboardConfiguration = 1048576,
		SetMatrixKeyboardConfiguration = 2097152,
		GetMatrixKeyboardKeysStatus = 4194304,
		SetMatrixLEDconf = 8388608,
		SetMatrixLEDstat = 16777216,
		LCD = 33554432,
		poExtBusSet = 67108864
	}

	internal enum RouteKind
	{
		Route
	}

	/// <summary>
	/// Carries both a raw IntPtr and a SafeFileHandle alongside a length.
	/// </summary>
	internal struct FileHandleInfo
	{
		internal IntPtr Handle;

		internal SafeFileHandle SafeHandle;

		internal int Length;
	}

	internal struct Dimensions
	{
		public int Columns;

		public int Rows;
	}

	public enum NumericKind
	{
		Double,
		Decimal
	}

	/// <summary>
	/// Each switch is a separate bit from 0x01 to 0x80, so a full set fits in one byte. As with
	/// DeviceCommand there is no Flags attribute, so combinations format as plain numbers.
	/// </summary>
	internal enum AxisSwitchFlags
	{
		aoSWITCH_LIMIT_N = 1,
		aoSWITCH_LIMIT_P = 2,
		aoSWITCH_HOME = 4,
		aoSWITCH_COMBINED_LN_H = 8,
		aoSWITCH_COMBINED_LP_H = 0x10,
		aoSWITCH_INVERT_LIMIT_N = 0x20,
		aoSWITCH_INVERT_LIMIT_P = 0x40,
		aoSWITCH_INVERT_HOME = 0x80
	}

	internal enum ConfigSource
	{
		None,
		ToFile,
		ToRegistry,
		FromAssembly
	}

	internal enum SequenceState
	{
		Initial,
		Open,
		Closed
	}

	internal enum AtcTextSource
	{
		SIMCONNECT_ATC_TEXT_NONE,
		SIMCONNECT_ATC_TEXT_ATC_USER,
		SIMCONNECT_ATC_TEXT_USER_ATC,
		SIMCONNECT_ATC_TEXT_ATC_AI,
		SIMCONNECT_ATC_TEXT_AI_ATC,
		SIMCONNECT_ATC_TEXT_ATIS
	}

	internal interface ILogEventFormatter
	{
		void Format(System.IO.TextWriter writer, LoggingEvent loggingEvent);
	}

	/// <summary>
	/// Pack 1 gives 16 option bytes followed by four inline 24-byte arrays, 16 + 4 × 24 = 112 bytes
	/// in total. Each Data array must be assigned before marshaling, because its field starts out
	/// null.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct DeviceConfigBlock
	{
		public byte Option1;

		public byte Option2;

		public byte Option3;

		public byte Option4;

		public byte Option5;

		public byte Option6;

		public byte Option7;

		public byte Option8;

		public byte Option9;

		public byte Option10;

		public byte Option11;

		public byte Option12;

		public byte Option13;

		public byte Option14;

		public byte Option15;

		public byte Option16;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Data1;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Data2;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Data3;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
		public byte[] Data4;
	}

	internal enum RunResult
	{
		FAILED,
		CRASHED,
		SUCCEEDED
	}

	internal enum ConsentMode
	{
		OptOut,
		OptIn,
		Fields
	}

	internal interface IArrayWrapper
	{
		Array UnderlyingArray { get; }
	}

	/// <summary>
	/// Values are single bits, so 3 means both COCKPIT_2D and COCKPIT_VIRTUAL.
	/// </summary>
	[Flags]
	internal enum CameraViewFlags
	{
		COCKPIT_2D = 1,
		COCKPIT_VIRTUAL = 2,
		ORTHOGONAL = 4
	}

	/// <summary>
	/// With Pack 1 the native layout is exactly the one 4-byte int, so the Bool unit named in the
	/// attribute arrives as an integer.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct AltitudeFreezeSetting
	{
		[Measure("IS ALTITUDE FREEZE ON", "Bool")]
		public int AltitudeFreezeEnabled;
	}

	internal interface IEntryBatchWriter
	{
		void Add(ILogAppender appender);

		void Add(params ILogAppender[] appenders);
	}

	public enum DetailLevel
	{
		Simple,
		Full
	}

	internal enum PathCommand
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
		Transform
	}

	/// <summary>
	/// Each ByValTStr field occupies 48 inline characters, and marshaling keeps room for a
	/// terminator, so longer strings are cut short. The six uint fields follow directly with no
	/// padding.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ModuleRecord
	{
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
		public string Name;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 48)]
		public string Description;

		public uint Id;

		public uint Version;

		public uint Type;

		public uint Flags;

		public uint Offset;

		public uint Size;
	}

	/// <summary>
	/// ConvertAll, GetRange and FindAll return new ImmutableList instances rather than altering the
	/// source. The index-returning finds and BinarySearch report their result as an int.
	/// </summary>
	internal interface IReadOnlyListOperations<T> : IEnumerable<T>, IReadOnlyList<T>, IReadOnlyCollection<T>, IEnumerable
	{
		ImmutableList<TOutput> ConvertAll<TOutput>(Func<T, TOutput> converter);

		void ForEach(Action<T> action);

		ImmutableList<T> GetRange(int index, int count);

		void CopyTo(T[] array);

		void CopyTo(T[] array, int arrayIndex);

		void CopyTo(int index, T[] array, int arrayIndex, int count);

		bool Exists(Predicate<T> match);

		T Find(Predicate<T> match);

		ImmutableList<T> FindAll(Predicate<T> match);

		int FindIndex(Predicate<T> match);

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

	/// <summary>
	/// Pack 1 keeps the channels in R, G, B, A byte order in a 4-byte block.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct ColorRgba
	{
		public byte R;

		public byte G;

		public byte B;

		public byte A;
	}

	internal interface IIndexValidator
	{
		bool IsValid(int index);
	}

	/// <summary>
	/// Default sequential layout places the two ints at offsets 0 and 4 and the four shorts at 8 to
	/// 14, for 16 bytes with no padding.
	/// </summary>
	internal struct BoundsRecord
	{
		public int X;

		public int Y;

		public short Left;

		public short Top;

		public short Right;

		public short Bottom;
	}

	/// <summary>
	/// The numeric order does not follow the order in which the legs are flown (SHORT_FINAL is 3,
	/// FINAL is 4 and BASE is 5), so compare legs by name rather than by value.
	/// </summary>
	internal enum TrafficPatternLeg
	{
		NONE,
		DOWNWIND,
		CROSSWIND,
		SHORT_FINAL,
		FINAL,
		BASE,
		UPWIND
	}

	/// <summary>
	/// Members are read and written by name on an arbitrary target. AreEqual and GetDisplayText
	/// work on the values, not the names.
	/// </summary>
	public interface IObjectAccessor
	{
		object GetValue(object target, string name);

		string GetDisplayText(object target, object value);

		bool AreEqual(object first, object second);

		void SetValue(object target, string name, object value);
	}

	internal enum TestStatus
	{
		PENDING,
		PASSED,
		FAILED
	}

	public enum OffsetFieldKind
	{
		NONE,
		TEXT,
		TEXTHEX,
		FSUIPCCOMPOUND,
		DROPDOWN,
		SIOCVAR
	}

	/// <summary>
	/// Under default packing, Type and Attributes take offsets 0 and 1 and Name fills 2 to 9.
	/// Version and Flags sit at 10 and 11, so Size lands already aligned at 12, then Offset at 16,
	/// Checksum at 20 and Terminator at 24. The struct is padded to 28 bytes.
	/// </summary>
	internal struct FileEntryHeader
	{
		public byte Type;

		public byte Attributes;

		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
		public byte[] Name;

		public byte Version;

		public byte Flags;

		public int Size;

		public int Offset;

		public int Checksum;

		public byte Terminator;
	}

	internal interface IStateQuery
	{
		bool IsAvailable();

		bool IsBusy();
	}

	internal enum ClipShapeKind
	{
		None,
		Rectangle,
		Path
	}
}
