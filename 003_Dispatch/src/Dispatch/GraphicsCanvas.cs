/*
 * Implements ICanvas over System.Drawing types by forwarding most drawing, fill, measuring and
 * setting calls to a delegate. Each such method fetches that delegate from Module1.Invoke.Invoke
 * with a fixed integer key, casts it to a matching private delegate type and invokes it with this
 * canvas as the first argument. Rendering settings, the clip bounds and the transform are cached
 * in fields that the getters return directly. BeginState, EndState and ResetTransform instead
 * queue command objects on the SceneRegistry held in Dispatcher, so their effect comes only when
 * that registry's bindings are acted on. Font height is read straight from the GdiCanvas font
 * cache.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	/// <summary>
	/// Each instance owns its own SceneRegistry and setting fields; the only shared state reached
	/// here is the font cache behind the static GdiCanvas.Fonts.
	/// </summary>
	internal class GraphicsCanvas : IDisposable, ICanvas
	{
		private TextRenderingHint _textHint;
		private SmoothingMode _smoothingMode;
		private PixelOffsetMode _pixelOffsetMode;
		private InterpolationMode _interpolationMode;
		private CompositingQuality _compositingQuality;
		private CompositingMode _compositingMode;
		private int _stateIndex = -1;
		private readonly int _deviceWidth;
		private readonly int _deviceHeight;
		private Rectangle _clipBounds;
		private Matrix3x2 _transform;
		/// <summary>
		/// A field initializer, so every instance creates its own Graphics from a zero window
		/// handle before any constructor body runs.
		/// </summary>
		private Graphics _measureGraphics = Graphics.FromHwndInternal(IntPtr.Zero);
		/// <summary>
		/// Starts as a fresh registry per canvas, and every queued command goes to whichever
		/// registry is current at the time of the call.
		/// </summary>
		private SceneRegistry _dispatcher = new SceneRegistry();

		/// <summary>
		/// Getter and setter only move the reference; replacing it after BeginState sends the
		/// matching EndState's command to the new registry, not the one holding the save.
		/// </summary>
		public SceneRegistry Dispatcher
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _dispatcher;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_dispatcher = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetDeviceWidth()
		{
			return _deviceWidth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public int GetDeviceHeight()
		{
			return _deviceHeight;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Rectangle GetClipBounds()
		{
			return _clipBounds;
		}

		/// <summary>
		/// Only replaces the cached rectangle; unlike SetClip it calls no delegate, so no clipping
		/// is requested here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetClipBounds(Rectangle bounds)
		{
			_clipBounds = bounds;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public CompositingMode GetCompositingMode()
		{
			return _compositingMode;
		}

		/// <summary>
		/// The setter never writes _compositingMode itself, so GetCompositingMode reflects a new
		/// value only if the delegate under this key updates the field. The same split holds for
		/// quality, interpolation, pixel offset, smoothing and the text hint.
		/// </summary>
		[SpecialName]
		public void SetCompositingMode(CompositingMode mode)
		{
			((CompositingModeSetter)Module1.Invoke.Invoke(3871)).Invoke(this, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public CompositingQuality GetCompositingQuality()
		{
			return _compositingQuality;
		}

		[SpecialName]
		public void SetCompositingQuality(CompositingQuality quality)
		{
			((CompositingQualitySetter)Module1.Invoke.Invoke(3872)).Invoke(this, quality);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public InterpolationMode GetInterpolationMode()
		{
			return _interpolationMode;
		}

		[SpecialName]
		public void SetInterpolationMode(InterpolationMode mode)
		{
			((InterpolationModeSetter)Module1.Invoke.Invoke(3873)).Invoke(this, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public PixelOffsetMode GetPixelOffsetMode()
		{
			return _pixelOffsetMode;
		}

		[SpecialName]
		public void SetPixelOffsetMode(PixelOffsetMode mode)
		{
			((PixelOffsetModeSetter)Module1.Invoke.Invoke(3874)).Invoke(this, mode);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public SmoothingMode GetSmoothingMode()
		{
			return _smoothingMode;
		}

		[SpecialName]
		public void SetSmoothingMode(SmoothingMode mode)
		{
			((SmoothingModeSetter)Module1.Invoke.Invoke(3875)).Invoke(this, mode);
		}

		/// <summary>
		/// Getter reads the field directly; setter goes through a delegate like the other rendering
		/// settings, with the same split between the two.
		/// </summary>
		public TextRenderingHint TextHint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return _textHint;
			}
			set
			{
				((TextHintSetter)Module1.Invoke.Invoke(3876)).Invoke(this, value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public Matrix3x2 GetTransform()
		{
			return _transform;
		}

		/// <summary>
		/// Stores the matrix only. Translate and Scale route through delegates instead, and
		/// ResetTransform queues a command and leaves _transform untouched in this class's own
		/// code.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public void SetTransform(Matrix3x2 transform)
		{
			_transform = transform;
		}

		/// <summary>
		/// Every forwarding method follows one pattern: fetch the object for its key, cast it to
		/// the delegate type declared below, and call it with this first. A key that yields an
		/// object of another type throws InvalidCastException at the cast, before anything is
		/// drawn.
		/// </summary>
		public void FillPaint(ClipRegionRef region)
		{
			((PaintSourceHandler)Module1.Invoke.Invoke(3877)).Invoke(this, region);
		}

		public void DrawBezier(Pen2 pen, float x1, float y1, float x2, float y2, float x3, float y3)
		{
			((BezierHandler)Module1.Invoke.Invoke(3878)).Invoke(this, pen, x1, y1, x2, y2, x3, y3);
		}

		public void DrawRectangle(Pen2 pen, float x, float y, float width, float height)
		{
			((RectangleDrawHandler)Module1.Invoke.Invoke(3879)).Invoke(this, pen, x, y, width, height);
		}

		/// <summary>
		/// The overloads differ in how the areas are given: integer source offsets plus an opacity
		/// here, then a RectangleF source, a float origin only, an integer destination box, float
		/// source coordinates, or float rectangles on both sides. Each has its own key and delegate
		/// type.
		/// </summary>
		public void DrawImage(ImageHandle image, Rectangle destination, int srcX, int srcY, int srcWidth, int srcHeight, ImageAttributesRef attributes, float opacity)
		{
			((ImageDrawHandler)Module1.Invoke.Invoke(3880)).Invoke(this, image, destination, srcX, srcY, srcWidth, srcHeight, attributes, opacity);
		}

		public void DrawImage(ImageHandle image, Rectangle destination, RectangleF source, ImageAttributesRef attributes)
		{
			((ImageRectangleHandler)Module1.Invoke.Invoke(3881)).Invoke(this, image, destination, source, attributes);
		}

		public void DrawImage(ImageHandle image, float x, float y)
		{
			((ImagePointHandler)Module1.Invoke.Invoke(3882)).Invoke(this, image, x, y);
		}

		public void DrawImage(ImageHandle image, int x, int y, int width, int height)
		{
			((ImageIntRectHandler)Module1.Invoke.Invoke(3883)).Invoke(this, image, x, y, width, height);
		}

		public void DrawImage(ImageHandle image, Rectangle destination, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes)
		{
			((ImageScaledHandler)Module1.Invoke.Invoke(3884)).Invoke(this, image, destination, srcX, srcY, srcWidth, srcHeight, attributes);
		}

		public void DrawImage(ImageHandle image, RectangleF destination, RectangleF source, ImageAttributesRef attributes)
		{
			((ImageRectFHandler)Module1.Invoke.Invoke(3885)).Invoke(this, image, destination, source, attributes);
		}

		public void DrawPath(Pen2 pen, float x, float y, float width, float height)
		{
			((PathDrawHandler)Module1.Invoke.Invoke(3886)).Invoke(this, pen, x, y, width, height);
		}

		public void DrawPathPoints(Pen2 pen, PointF2[] points)
		{
			((PathPointsHandler)Module1.Invoke.Invoke(3887)).Invoke(this, pen, points);
		}

		public void DrawPathForm(Pen2 pen, PathRef path)
		{
			((PathFormHandler)Module1.Invoke.Invoke(3888)).Invoke(this, pen, path);
		}

		public void FillPath(Pen2 pen, float x, float y, float width, float height)
		{
			((PathFillHandler)Module1.Invoke.Invoke(3889)).Invoke(this, pen, x, y, width, height);
		}

		public void DrawText(string text, FontRef font, BrushRef brush, RectangleF layout, Mesh format, bool clip)
		{
			((TextDrawHandler)Module1.Invoke.Invoke(3890)).Invoke(this, text, font, brush, layout, format, clip);
		}

		public void FillRectangle(BrushRef brush, float x, float y, float width, float height)
		{
			((BrushRectHandler)Module1.Invoke.Invoke(3891)).Invoke(this, brush, x, y, width, height);
		}

		public void FillForm(BrushRef brush, PathRef path)
		{
			((BrushFormHandler)Module1.Invoke.Invoke(3892)).Invoke(this, brush, path);
		}

		public void FillEllipse(BrushRef brush, float x, float y, float width, float height, float startAngle, float sweepAngle)
		{
			((BrushEllipseHandler)Module1.Invoke.Invoke(3893)).Invoke(this, brush, x, y, width, height, startAngle, sweepAngle);
		}

		public void FillPoints(BrushRef brush, PointF2[] points)
		{
			((BrushPointsHandler)Module1.Invoke.Invoke(3894)).Invoke(this, brush, points);
		}

		public void FillArc(BrushRef brush, float x, float y, float width, float height)
		{
			((BrushArcHandler)Module1.Invoke.Invoke(3895)).Invoke(this, brush, x, y, width, height);
		}

		/// <summary>
		/// The bool comes entirely from the delegate; nothing here clips or transforms the
		/// rectangle first.
		/// </summary>
		public bool IsPointInside(float x, float y, float width, float height)
		{
			return ((ContainsPointHandler)Module1.Invoke.Invoke(3896)).Invoke(this, x, y, width, height);
		}

		/// <summary>
		/// Returns whatever TextMetrics the delegate produces; only this canvas is passed, so the
		/// delegate reaches _measureGraphics only through the instance.
		/// </summary>
		public TextMetrics MeasureString(string text, FontRef font, Mesh format)
		{
			return ((MeasureStringHandler)Module1.Invoke.Invoke(3897)).Invoke(this, text, font, format);
		}

		/// <summary>
		/// Queues a save marker instead of copying the cached fields. Nothing here counts calls, so
		/// pairing each BeginState with an EndState is left to callers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BeginState()
		{
			Dispatcher.AddBinding(new SaveStateCommand());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void EndState()
		{
			Dispatcher.AddBinding(new RestoreStateCommand());
		}

		/// <summary>
		/// SetTransformState and GetTransformState exchange a SavedGraphicsState through delegates
		/// and never read or write _transform in this class's own code.
		/// </summary>
		public void SetTransformState(SavedGraphicsState state)
		{
			((TransformSetter)Module1.Invoke.Invoke(3898)).Invoke(this, state);
		}

		public void SetOpacity(float opacity)
		{
			((OpacitySetter)Module1.Invoke.Invoke(3899)).Invoke(this, opacity);
		}

		public SavedGraphicsState GetTransformState()
		{
			return ((TransformGetter)Module1.Invoke.Invoke(3900)).Invoke(this);
		}

		public void Translate(float dx, float dy)
		{
			((TranslateHandler)Module1.Invoke.Invoke(3901)).Invoke(this, dx, dy);
		}

		public void FillRegion(Rectangle rect, PaintStyle style)
		{
			((RectangleFillHandler)Module1.Invoke.Invoke(3902)).Invoke(this, rect, style);
		}

		public void FillRegion(RectangleF rect, PaintStyle style)
		{
			((RectangleFFillHandler)Module1.Invoke.Invoke(3903)).Invoke(this, rect, style);
		}

		public void FillRegion(PathRef path, PaintStyle style)
		{
			((PathFillRegionHandler)Module1.Invoke.Invoke(3904)).Invoke(this, path, style);
		}

		public void Scale(float sx, float sy)
		{
			((ScaleHandler)Module1.Invoke.Invoke(3905)).Invoke(this, sx, sy);
		}

		/// <summary>
		/// Uses neither a delegate nor the dispatcher. It resolves the FontRef through the shared
		/// GdiCanvas.Fonts cache and returns that Font's GetHeight(), which System.Drawing defines
		/// as the line spacing in pixels.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public float MeasureFontHeight(FontRef font)
		{
			return GdiCanvas.Fonts.GetFont(font).GetHeight();
		}

		public void SetClip(Rectangle rect)
		{
			((ClipRectHandler)Module1.Invoke.Invoke(3906)).Invoke(this, rect);
		}

		/// <summary>
		/// Queued as a command like BeginState while _transform keeps its old value, so
		/// GetTransform can report a matrix that differs from the one the queued commands produce.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ResetTransform()
		{
			Dispatcher.AddBinding(new ResetTransformCommand());
		}

		/// <summary>
		/// Has no body, so disposing a canvas leaves its dispatcher and any queued commands as they
		/// are.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
		}

		/// <summary>
		/// Private delegate types fix the exact signature each key is cast to. Changing a
		/// forwarding method's parameters means changing its delegate here and the object the key
		/// returns together, or the cast fails at run time.
		/// </summary>
		private delegate TextMetrics MeasureStringHandler(GraphicsCanvas canvas, string text, FontRef font, Mesh format);

		private delegate void TransformSetter(GraphicsCanvas canvas, SavedGraphicsState state);

		private delegate void OpacitySetter(GraphicsCanvas canvas, float opacity);

		private delegate SavedGraphicsState TransformGetter(GraphicsCanvas canvas);

		private delegate void TranslateHandler(GraphicsCanvas canvas, float dx, float dy);

		private delegate void RectangleFillHandler(GraphicsCanvas canvas, Rectangle rect, PaintStyle style);

		private delegate void RectangleFFillHandler(GraphicsCanvas canvas, RectangleF rect, PaintStyle style);

		private delegate void PathFillRegionHandler(GraphicsCanvas canvas, PathRef path, PaintStyle style);

		private delegate void ScaleHandler(GraphicsCanvas canvas, float sx, float sy);

		private delegate void ClipRectHandler(GraphicsCanvas canvas, Rectangle rect);

		private delegate void CompositingModeSetter(GraphicsCanvas canvas, CompositingMode mode);

		private delegate void CompositingQualitySetter(GraphicsCanvas canvas, CompositingQuality quality);

		private delegate void InterpolationModeSetter(GraphicsCanvas canvas, InterpolationMode mode);

		private delegate void PixelOffsetModeSetter(GraphicsCanvas canvas, PixelOffsetMode mode);

		private delegate void SmoothingModeSetter(GraphicsCanvas canvas, SmoothingMode mode);

		private delegate void TextHintSetter(GraphicsCanvas canvas, TextRenderingHint hint);

		private delegate void PaintSourceHandler(GraphicsCanvas canvas, ClipRegionRef region);

		private delegate void BezierHandler(GraphicsCanvas canvas, Pen2 pen, float x1, float y1, float x2, float y2, float x3, float y3);

		private delegate void RectangleDrawHandler(GraphicsCanvas canvas, Pen2 pen, float x, float y, float width, float height);

		/// <summary>
		/// The only image signature carrying an opacity, passed last after the attributes.
		/// </summary>
		private delegate void ImageDrawHandler(GraphicsCanvas canvas, ImageHandle image, Rectangle destination, int srcX, int srcY, int srcWidth, int srcHeight, ImageAttributesRef attributes, float opacity);

		private delegate void ImageRectangleHandler(GraphicsCanvas canvas, ImageHandle image, Rectangle destination, RectangleF source, ImageAttributesRef attributes);

		private delegate void ImagePointHandler(GraphicsCanvas canvas, ImageHandle image, float x, float y);

		private delegate void ImageIntRectHandler(GraphicsCanvas canvas, ImageHandle image, int x, int y, int width, int height);

		private delegate void ImageScaledHandler(GraphicsCanvas canvas, ImageHandle image, Rectangle destination, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes);

		private delegate void ImageRectFHandler(GraphicsCanvas canvas, ImageHandle image, RectangleF destination, RectangleF source, ImageAttributesRef attributes);

		private delegate void PathDrawHandler(GraphicsCanvas canvas, Pen2 pen, float x, float y, float width, float height);

		private delegate void PathPointsHandler(GraphicsCanvas canvas, Pen2 pen, PointF2[] points);

		private delegate void PathFormHandler(GraphicsCanvas canvas, Pen2 pen, PathRef path);

		private delegate void PathFillHandler(GraphicsCanvas canvas, Pen2 pen, float x, float y, float width, float height);

		private delegate void TextDrawHandler(GraphicsCanvas canvas, string text, FontRef font, BrushRef brush, RectangleF layout, Mesh format, bool clip);

		private delegate void BrushRectHandler(GraphicsCanvas canvas, BrushRef brush, float x, float y, float width, float height);

		private delegate void BrushFormHandler(GraphicsCanvas canvas, BrushRef brush, PathRef path);

		private delegate void BrushEllipseHandler(GraphicsCanvas canvas, BrushRef brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

		private delegate void BrushPointsHandler(GraphicsCanvas canvas, BrushRef brush, PointF2[] points);

		private delegate void BrushArcHandler(GraphicsCanvas canvas, BrushRef brush, float x, float y, float width, float height);

		/// <summary>
		/// Returns a bool, so the object behind its key must be a delegate of exactly this type for
		/// IsPointInside to yield a result.
		/// </summary>
		private delegate bool ContainsPointHandler(GraphicsCanvas canvas, float x, float y, float width, float height);
	}
}
