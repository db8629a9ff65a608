/*
 * Declares shared vocabulary types for serialization, drawing and simulator views: enums, flag
 * sets, two delegates and several interfaces, with no executable logic. Behavior comes entirely
 * from whatever implements or switches on these types. Most enums rely on implicit numbering from
 * zero, so the first member is each enum's default value. Reordering or inserting members changes
 * the numbers of every member after them.
 */
using BeldaLor;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Serialization
{
	/// <summary>
	/// Implicit values are None = 0, DateTime = 1 and DateTimeOffset = 2, so an unset field reads
	/// as None.
	/// </summary>
	internal enum DateParseMode
	{
		None,
		DateTime,
		DateTimeOffset
	}

	/// <summary>
	/// Each single type owns one bit, so types can be combined: String | Null is 0x41. Any is 0x7F,
	/// the OR of all seven bits. Because the enum is marked obsolete, every reference to it raises
	/// an obsolete warning at build time.
	/// </summary>
	[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
	[Flags]
	internal enum SchemaValueType
	{
		None = 0,
		String = 1,
		Float = 2,
		Integer = 4,
		Boolean = 8,
		Object = 0x10,
		Array = 0x20,
		Null = 0x40,
		Any = 0x7F
	}

	/// <summary>
	/// BindToType maps an assembly and type name to a Type. BindToName goes the other way through
	/// two out parameters, so every implementation must assign both before returning.
	/// </summary>
	internal interface ITypeBinder
	{
		Type BindToType(string assemblyName, string typeName);
		void BindToName(Type serializedType, out string assemblyName, out string typeName);
	}

	internal enum ImportMode
	{
		Ignore,
		Load
	}

	internal enum PlatformType
	{
		Unknown,
		Windows,
		Linux,
		Darwin,
		FreeBSD
	}

	internal interface IEntityNameProvider
	{
		string GetEntityName(GlobalEntityId entityId);
	}

	/// <summary>
	/// Replace is 0, so a field of this type that is never set behaves as Replace.
	/// </summary>
	internal enum DuplicateKeyMode
	{
		Replace,
		Ignore,
		Error
	}

	/// <summary>
	/// Tail, Prepend and Reverse each return an IPersistentList&lt;T&gt; instead of void, so
	/// callers must keep the returned list. Enumeration works through both the generic and the
	/// non-generic interface.
	/// </summary>
	internal interface IPersistentList<T> : IEnumerable<T>, IEnumerable
	{
		IPersistentList<T> Tail();
		T Head();
		IPersistentList<T> Prepend(T item);
		IPersistentList<T> Reverse();
	}

	/// <summary>
	/// Marked obsolete like SchemaValueType, so any use raises an obsolete warning at build time.
	/// </summary>
	[Obsolete("JSON Schema validation has been moved to its own package. See https://www.newtonsoft.com/jsonschema for more details.")]
	internal enum TypeNameStyle
	{
		None,
		UseTypeName,
		UseAssemblyQualifiedName
	}

	/// <summary>
	/// Values run from None = 0 to SetCompositingMode = 30 by implicit numbering. If these numbers
	/// are stored with recorded drawing operations, new members must go at the end.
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

	/// <summary>
	/// All = 3 is exactly Objects | Arrays, so a test for All succeeds only when both bits are set.
	/// </summary>
	[Flags]
	internal enum ContainerTypes
	{
		None = 0,
		Objects = 1,
		Arrays = 2,
		All = 3
	}

	/// <summary>
	/// A pared-down enumerator with only Current and MoveNext, and no Reset or Dispose.
	/// </summary>
	internal interface IValueEnumerator<T>
	{
		T Current { get; }
		bool MoveNext();
	}

	/// <summary>
	/// TRequest is contravariant, and the constraint ties each request type to its response type,
	/// so a handler must return the TResponse that the request declares.
	/// </summary>
	internal interface IAsyncRequestHandler<in TRequest, TResponse> where TRequest : IAsyncRequest<TResponse>
	{
		Task<TResponse> HandleAsync(TRequest request, CancellationToken cancellationToken);
	}

	/// <summary>
	/// Fifty-one members numbered 0 to 50 in alphabetical order. Inserting a new name
	/// alphabetically renumbers every later command.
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
		ZoomOutFine
	}

	/// <summary>
	/// ColdAndDark is 0 and so is the default start state.
	/// </summary>
	internal enum AircraftStartState
	{
		ColdAndDark,
		Ready,
		ApuStarted
	}

	internal enum TimeZoneKind
	{
		Unspecified,
		Utc,
		LocalWestOfUtc,
		LocalEastOfUtc
	}

	/// <summary>
	/// Same names in the same order as System.Drawing.Drawing2D.WrapMode, Tile = 0 through Clamp =
	/// 4.
	/// </summary>
	internal enum BrushWrapMode
	{
		Tile,
		TileFlipX,
		TileFlipY,
		TileFlipXY,
		Clamp
	}

	/// <summary>
	/// The first overload needs a public parameterless constructor (the new() constraint). The
	/// second lets callers supply the instance through a factory delegate instead.
	/// </summary>
	internal interface IFormFactory
	{
		void CreateForm<TForm>(string name) where TForm : Form, new();
		void CreateForm<TForm>(string name, Func<TForm> factory) where TForm : Form;
	}

	internal enum ReadBufferMode
	{
		Default,
		ReadAhead,
		Ignore
	}

	/// <summary>
	/// Joins reference resolution and value conversion in one contract and adds a way to name a
	/// ReferenceToken.
	/// </summary>
	internal interface IObjectNameResolver : IReferenceResolver, IValueConverter
	{
		string ResolveName(ReferenceToken reference);
	}

	internal interface IResettable
	{
		void Reset();
	}

	internal enum ErrorHandlingMode
	{
		Ignore,
		Error
	}

	/// <summary>
	/// Same parameter shape as methods marked with the OnSerializing, OnSerialized, OnDeserializing
	/// or OnDeserialized attributes.
	/// </summary>
	internal delegate void StreamingCallback(object obj, StreamingContext context);

	internal delegate T ObjectFactory<T>();

	internal enum ReuseMode
	{
		Auto,
		Reuse,
		Replace
	}

	internal interface IValueConverter
	{
		/// <summary>
		/// The caller chooses the target type through the generic argument, and the implementation
		/// converts the token to it.
		/// </summary>
		T ConvertValue<T>(ValueToken token);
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
	/// Mixes relational tests with the logical And and Or, so one enum can describe both leaf
	/// comparisons and their combinations.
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

	internal enum BrushKind
	{
		None,
		Solid,
		Hatch,
		Texture
	}

	/// <summary>
	/// Ignore is zero and means no bit is set; Merge is the only real bit.
	/// </summary>
	[Flags]
	internal enum MergeBehavior
	{
		Ignore = 0,
		Merge = 1
	}

	/// <summary>
	/// StandardRights fills bits 16 to 19 and the other members use bits 0 to 4, so OR loses
	/// nothing: StandardRights | MapRead | MapWrite = 0xF0006.
	/// </summary>
	[Flags]
	internal enum SectionAccessFlags : uint
	{
		StandardRights = 0xF0000,
		Query = 1u,
		MapWrite = 2u,
		MapRead = 4u,
		MapExecute = 8u,
		SectionExtendSize = 0x10u
	}

	/// <summary>
	/// A drawing surface that owns resources (IDisposable). It pairs CreateImage with ReleaseImage
	/// and Save with Restore, and can create and draw from other canvases of the same interface.
	/// </summary>
	internal interface IGraphicsCanvas : IDisposable
	{
		void PushState(CanvasState state);
		void FillRegion(CanvasBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
		void DrawCurve(CanvasBrush brush, CanvasPoint[] points, float tension);
		void FillRectangle(CanvasBrush brush, float x, float y, float width, float height);
		void DrawImage(CanvasImage image, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, MeasureUnit unit, float opacity);
		void DrawImage(CanvasImage image, Rectangle destination, RectangleF source, MeasureUnit unit);
		void DrawImage(CanvasImage image, float x, float y);
		void DrawImage(CanvasImage image, float x, float y, float opacity);
		void DrawImage(CanvasImage image, int x, int y, int width, int height);
		void DrawImage(CanvasImage image, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, MeasureUnit unit);
		void DrawImage(CanvasImage image, RectangleF destination, RectangleF source, MeasureUnit unit);
		void FillEllipse(CanvasBrush brush, float x, float y, float width, float height);
		void FillPolygon(CanvasBrush brush, CanvasPoint[] points);
		void DrawText(CanvasBrush brush, CanvasPath path);
		void DrawPolygon(CanvasBrush brush, CanvasPoint[] points);
		void FillPie(CanvasBrush brush, float x, float y, float width, float height);
		/// <summary>
		/// Text is not clipped to the layout rectangle unless the caller passes clip as true.
		/// </summary>
		void DrawTextInRect(string text, CanvasFont font, CanvasPen pen, RectangleF layout, CanvasStringFormat format, bool clip = false);
		void DrawLine(CanvasPen pen, float x1, float y1, float x2, float y2);
		void DrawTextAt(CanvasPen pen, CanvasPath path);
		void DrawArc(CanvasPen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);
		void DrawLines(CanvasPen pen, CanvasPoint[] points);
		void DrawRectangle(CanvasPen pen, float x, float y, float width, float height);
		bool IsVisible(float x, float y, float width, float height);
		CanvasSize MeasureString(string text, CanvasFont font, CanvasStringFormat format);
		void Save();
		void Restore();
		void SetTransform(CanvasMatrix matrix);
		void RotateTransform(float angle);
		CanvasMatrix GetTransform();
		void TranslateTransform(float dx, float dy);
		void SetClip(Rectangle rectangle, RegionCombineMode mode);
		void SetClip(RectangleF rectangle, RegionCombineMode mode);
		void SetClip(CanvasPath path, RegionCombineMode mode);
		void ScaleTransform(float scaleX, float scaleY);
		float GetFontHeight(CanvasFont font);
		RectangleF MeasureStringBounds(string text, CanvasFont font, RectangleF layout, CanvasStringFormat format);
		void IntersectClip(Rectangle rectangle);
		void ResetClip();
		void ResetTransform();
		void Flush();
		CanvasImage CreateImage(Bitmap bitmap);
		void ReleaseImage(CanvasImage image);
		/// <summary>
		/// Copies a source rectangle of another canvas into a destination rectangle, scaling
		/// between the two, with a unit and an opacity.
		/// </summary>
		void DrawImage(IGraphicsCanvas source, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, MeasureUnit unit, float opacity);
		void DrawImage(IGraphicsCanvas source, float x, float y);
		IGraphicsCanvas CreateCanvas(int width, int height);
		bool IsCanvasValid(IGraphicsCanvas canvas);
	}
}
