/*
 * Adds drawing, text, clipping, matrix-conversion and scaling helpers as extension methods on
 * ICanvas, Matrix, Matrix3x2 and float. Most methods do no work themselves. Each asks
 * Module1.Invoke for the object stored under a fixed integer key, casts it to the private delegate
 * type declared below with the same parameters, and calls it with its own arguments, passing back
 * any result. The keys run from 4082 to 4109 with one key and one delegate type per method. Only
 * Scale and the three SetClip overloads have their bodies written out here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace Dispatch
{
	/// <summary>
	/// Holds no fields, so the only state the wrappers reach is whatever sits behind
	/// Module1.Invoke.
	/// </summary>
	internal static class GraphicsExtensions
	{
		/// <summary>
		/// Multiplies by a fixed factor, with no rounding or clamping. For example, 1000f.Scale()
		/// gives about 1.768f, 0 stays 0 and negative inputs stay negative.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static float Scale(this float value)
		{
			return value * 0.0017683882f;
		}

		/// <summary>
		/// Converts a Drawing2D Matrix to a Matrix3x2; the conversion itself is done by the
		/// delegate stored under key 4082.
		/// </summary>
		public static Matrix3x2 ToNumericsMatrix(this Matrix matrix)
		{
			try
			{
				// The cast throws InvalidCastException if the stored object is not exactly a
				// ToNumericsMatrixHandler. A null result instead makes the Invoke call throw
				// NullReferenceException.
				return ((GraphicsExtensions.ToNumericsMatrixHandler)Module1.Invoke.Invoke(4082)).Invoke(matrix);
			}
			catch
			{
				// A bare throw rethrows the same exception with its stack trace, so callers see
				// exactly what the delegate threw; every delegate-backed method below repeats this
				// pattern.
				throw;
			}
		}

		/// <summary>
		/// Reverse direction of ToNumericsMatrix, backed by key 4083; the two are separate
		/// delegates, so a round trip depends on both agreeing.
		/// </summary>
		public static Matrix ToDrawingMatrix(this Matrix3x2 matrix)
		{
			try
			{
				return ((GraphicsExtensions.ToDrawingMatrixHandler)Module1.Invoke.Invoke(4083)).Invoke(matrix);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Outlines a float rectangle with a Pen2. Its signature matches the RectangleF
		/// DrawRectangle overload, but it calls a different key (4084 instead of 4100).
		/// </summary>
		public static void DrawRectangleF(this ICanvas canvas, Pen2 pen, RectangleF rect)
		{
			try
			{
				((GraphicsExtensions.DrawRectangleFHandler)Module1.Invoke.Invoke(4084)).Invoke(canvas, pen, rect);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Passes startAngle and sweepAngle through unchanged; any unit or sign convention is up to
		/// the delegate.
		/// </summary>
		public static void DrawArc(this ICanvas canvas, Pen2 pen, RectangleF rect, float startAngle, float sweepAngle)
		{
			try
			{
				((GraphicsExtensions.DrawArcHandler)Module1.Invoke.Invoke(4085)).Invoke(canvas, pen, rect, startAngle, sweepAngle);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The FillShape overloads differ only in their geometry arguments, and each has its own
		/// key. Which delegate runs is therefore fixed at compile time by the argument types, for
		/// example a Point selects 4086 while a Rectangle selects 4087.
		/// </summary>
		public static void FillShape(this ICanvas canvas, ResolveRequest fill, Point point)
		{
			try
			{
				((GraphicsExtensions.FillShapePointHandler)Module1.Invoke.Invoke(4086)).Invoke(canvas, fill, point);
			}
			catch
			{
				throw;
			}
		}

		public static void FillShape(this ICanvas canvas, ResolveRequest fill, Rectangle rect)
		{
			try
			{
				((GraphicsExtensions.FillShapeRectangleHandler)Module1.Invoke.Invoke(4087)).Invoke(canvas, fill, rect);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Rectangle form of DrawShape (key 4088); the int and float x,y forms below resolve to
		/// separate delegates, so an int literal and a float literal can reach different code.
		/// </summary>
		public static void DrawShape(this ICanvas canvas, ResolveRequest fill, Rectangle rect)
		{
			try
			{
				((GraphicsExtensions.DrawShapeRectangleHandler)Module1.Invoke.Invoke(4088)).Invoke(canvas, fill, rect);
			}
			catch
			{
				throw;
			}
		}

		public static void DrawShape(this ICanvas canvas, ResolveRequest fill, int x, int y)
		{
			try
			{
				((GraphicsExtensions.DrawShapeIntHandler)Module1.Invoke.Invoke(4089)).Invoke(canvas, fill, x, y);
			}
			catch
			{
				throw;
			}
		}

		public static void DrawShape(this ICanvas canvas, ResolveRequest fill, float x, float y)
		{
			try
			{
				((GraphicsExtensions.DrawShapeFloatHandler)Module1.Invoke.Invoke(4090)).Invoke(canvas, fill, x, y);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Unlike the other DrawShape overloads, this one takes a second ICanvas as the source
		/// instead of a ResolveRequest.
		/// </summary>
		public static void DrawShape(this ICanvas canvas, ICanvas source, int x, int y)
		{
			try
			{
				((GraphicsExtensions.DrawShapeRegionHandler)Module1.Invoke.Invoke(4091)).Invoke(canvas, source, x, y);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Nine-argument form with integer x, y, width and height, attributes and an opacity, all
		/// forwarded as given to key 4092.
		/// </summary>
		public static void FillShape(this ICanvas canvas, ResolveRequest fill, Rectangle rect, int x, int y, int width, int height, ImageAttributesRef attributes, float opacity)
		{
			try
			{
				((GraphicsExtensions.FillShapeArcHandler)Module1.Invoke.Invoke(4092)).Invoke(canvas, fill, rect, x, y, width, height, attributes, opacity);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Differs from the overload at key 4097 only in rect being a Rectangle instead of a
		/// RectangleF, so the declared type of rect chooses between them.
		/// </summary>
		public static void FillShape(this ICanvas canvas, ResolveRequest fill, Rectangle rect, RectangleF source, ImageAttributesRef attributes)
		{
			try
			{
				((GraphicsExtensions.FillShapeRectangleFHandler)Module1.Invoke.Invoke(4093)).Invoke(canvas, fill, rect, source, attributes);
			}
			catch
			{
				throw;
			}
		}

		public static void FillShape(this ICanvas canvas, ResolveRequest fill, float x, float y)
		{
			try
			{
				((GraphicsExtensions.FillShapeFloatHandler)Module1.Invoke.Invoke(4094)).Invoke(canvas, fill, x, y);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Integer position-and-size form, key 4095; the Rectangle-only form above uses key 4087.
		/// </summary>
		public static void FillShape(this ICanvas canvas, ResolveRequest fill, int x, int y, int width, int height)
		{
			try
			{
				((GraphicsExtensions.FillShapeIntHandler)Module1.Invoke.Invoke(4095)).Invoke(canvas, fill, x, y, width, height);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Float counterpart of the nine-argument form, without the opacity parameter.
		/// </summary>
		public static void FillShape(this ICanvas canvas, ResolveRequest fill, Rectangle rect, float x, float y, float width, float height, ImageAttributesRef attributes)
		{
			try
			{
				((GraphicsExtensions.FillShapeSectorHandler)Module1.Invoke.Invoke(4096)).Invoke(canvas, fill, rect, x, y, width, height, attributes);
			}
			catch
			{
				throw;
			}
		}

		public static void FillShape(this ICanvas canvas, ResolveRequest fill, RectangleF rect, RectangleF source, ImageAttributesRef attributes)
		{
			try
			{
				((GraphicsExtensions.FillShapeRectangleFPairHandler)Module1.Invoke.Invoke(4097)).Invoke(canvas, fill, rect, source, attributes);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Draws between two integer Points with the given Pen2.
		/// </summary>
		public static void DrawLine(this ICanvas canvas, Pen2 pen, Point start, Point end)
		{
			try
			{
				((GraphicsExtensions.DrawLineHandler)Module1.Invoke.Invoke(4098)).Invoke(canvas, pen, start, end);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Integer rectangle outline (key 4099); the RectangleF overload below resolves to key
		/// 4100.
		/// </summary>
		public static void DrawRectangle(this ICanvas canvas, Pen2 pen, Rectangle rect)
		{
			try
			{
				((GraphicsExtensions.DrawRectangleHandler)Module1.Invoke.Invoke(4099)).Invoke(canvas, pen, rect);
			}
			catch
			{
				throw;
			}
		}

		public static void DrawRectangle(this ICanvas canvas, Pen2 pen, RectangleF rect)
		{
			try
			{
				((GraphicsExtensions.DrawRectangleFOutlineHandler)Module1.Invoke.Invoke(4100)).Invoke(canvas, pen, rect);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// option defaults to false here and is always passed on explicitly, so the default on the
		/// delegate's own parameter is never used.
		/// </summary>
		public static void DrawText(this ICanvas canvas, string text, FontRef font, FillBrush brush, float x, float y, bool option = false)
		{
			try
			{
				((GraphicsExtensions.DrawTextHandler)Module1.Invoke.Invoke(4101)).Invoke(canvas, text, font, brush, x, y, option);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Lays the text out in a RectangleF instead of at a point; key 4102.
		/// </summary>
		public static void DrawText(this ICanvas canvas, string text, FontRef font, FillBrush brush, RectangleF layout, bool option = false)
		{
			try
			{
				((GraphicsExtensions.DrawTextRectangleFHandler)Module1.Invoke.Invoke(4102)).Invoke(canvas, text, font, brush, layout, option);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Adds a Mesh format argument to the point form; key 4103.
		/// </summary>
		public static void DrawText(this ICanvas canvas, string text, FontRef font, FillBrush brush, float x, float y, Mesh format, bool option = false)
		{
			try
			{
				((GraphicsExtensions.DrawTextFormatHandler)Module1.Invoke.Invoke(4103)).Invoke(canvas, text, font, brush, x, y, format, option);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// DrawRegion and the FillRectangleAt and FillEllipse methods below take a FillBrush
		/// instead of a ResolveRequest.
		/// </summary>
		public static void DrawRegion(this ICanvas canvas, FillBrush brush, Rectangle rect)
		{
			try
			{
				((GraphicsExtensions.DrawRegionRectangleHandler)Module1.Invoke.Invoke(4104)).Invoke(canvas, brush, rect);
			}
			catch
			{
				throw;
			}
		}

		public static void DrawRegion(this ICanvas canvas, FillBrush brush, RectangleF rect)
		{
			try
			{
				((GraphicsExtensions.DrawRegionRectangleFHandler)Module1.Invoke.Invoke(4105)).Invoke(canvas, brush, rect);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Takes both a Rectangle and separate x, y integers, forwarded unchanged to key 4106.
		/// </summary>
		public static void FillRectangleAt(this ICanvas canvas, FillBrush brush, Rectangle rect, int x, int y)
		{
			try
			{
				((GraphicsExtensions.FillRectangleAtHandler)Module1.Invoke.Invoke(4106)).Invoke(canvas, brush, rect, x, y);
			}
			catch
			{
				throw;
			}
		}

		public static void FillEllipse(this ICanvas canvas, FillBrush brush, Rectangle rect)
		{
			try
			{
				((GraphicsExtensions.FillEllipseHandler)Module1.Invoke.Invoke(4107)).Invoke(canvas, brush, rect);
			}
			catch
			{
				throw;
			}
		}

		public static void FillEllipse(this ICanvas canvas, FillBrush brush, RectangleF rect)
		{
			try
			{
				((GraphicsExtensions.FillEllipseFHandler)Module1.Invoke.Invoke(4108)).Invoke(canvas, brush, rect);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Only value-returning canvas helper here; the TextMetrics comes entirely from the
		/// delegate under key 4109.
		/// </summary>
		public static TextMetrics MeasureText(this ICanvas canvas, string text, FontRef font)
		{
			try
			{
				return ((GraphicsExtensions.MeasureTextHandler)Module1.Invoke.Invoke(4109)).Invoke(canvas, text, font);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// These three SetClip overloads always pass PaintStyle.Replace. Callers that need another
		/// PaintStyle must call the two-argument form directly.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetClip(this ICanvas canvas, PathRef path)
		{
			canvas.SetClip(path, PaintStyle.Replace);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetClip(this ICanvas canvas, Rectangle rect)
		{
			canvas.SetClip(rect, PaintStyle.Replace);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void SetClip(this ICanvas canvas, RectangleF rect)
		{
			canvas.SetClip(rect, PaintStyle.Replace);
		}

		/// <summary>
		/// Each delegate type matches one wrapper's parameters. The wrapper casts to this exact
		/// type, so a stored delegate of another type with the same signature would still fail the
		/// cast.
		/// </summary>
		private delegate void FillEllipseFHandler(ICanvas canvas, FillBrush brush, RectangleF rect);

		private delegate TextMetrics MeasureTextHandler(ICanvas canvas, string text, FontRef font);

		private delegate Matrix3x2 ToNumericsMatrixHandler(Matrix matrix);

		private delegate Matrix ToDrawingMatrixHandler(Matrix3x2 matrix);

		private delegate void DrawRectangleFHandler(ICanvas canvas, Pen2 pen, RectangleF rect);

		private delegate void DrawArcHandler(ICanvas canvas, Pen2 pen, RectangleF rect, float startAngle, float sweepAngle);

		private delegate void FillShapePointHandler(ICanvas canvas, ResolveRequest fill, Point point);

		private delegate void FillShapeRectangleHandler(ICanvas canvas, ResolveRequest fill, Rectangle rect);

		private delegate void DrawShapeRectangleHandler(ICanvas canvas, ResolveRequest fill, Rectangle rect);

		private delegate void DrawShapeIntHandler(ICanvas canvas, ResolveRequest fill, int x, int y);

		private delegate void DrawShapeFloatHandler(ICanvas canvas, ResolveRequest fill, float x, float y);

		private delegate void DrawShapeRegionHandler(ICanvas canvas, ICanvas source, int x, int y);

		private delegate void FillShapeArcHandler(ICanvas canvas, ResolveRequest fill, Rectangle rect, int x, int y, int width, int height, ImageAttributesRef attributes, float opacity);

		private delegate void FillShapeRectangleFHandler(ICanvas canvas, ResolveRequest fill, Rectangle rect, RectangleF source, ImageAttributesRef attributes);

		private delegate void FillShapeFloatHandler(ICanvas canvas, ResolveRequest fill, float x, float y);

		private delegate void FillShapeIntHandler(ICanvas canvas, ResolveRequest fill, int x, int y, int width, int height);

		private delegate void FillShapeSectorHandler(ICanvas canvas, ResolveRequest fill, Rectangle rect, float x, float y, float width, float height, ImageAttributesRef attributes);

		private delegate void FillShapeRectangleFPairHandler(ICanvas canvas, ResolveRequest fill, RectangleF rect, RectangleF source, ImageAttributesRef attributes);

		private delegate void DrawLineHandler(ICanvas canvas, Pen2 pen, Point start, Point end);

		private delegate void DrawRectangleHandler(ICanvas canvas, Pen2 pen, Rectangle rect);

		private delegate void DrawRectangleFOutlineHandler(ICanvas canvas, Pen2 pen, RectangleF rect);

		/// <summary>
		/// The default on option has no effect because DrawText always supplies the argument.
		/// </summary>
		private delegate void DrawTextHandler(ICanvas canvas, string text, FontRef font, FillBrush brush, float x, float y, bool option = false);

		private delegate void DrawTextRectangleFHandler(ICanvas canvas, string text, FontRef font, FillBrush brush, RectangleF layout, bool option = false);

		private delegate void DrawTextFormatHandler(ICanvas canvas, string text, FontRef font, FillBrush brush, float x, float y, Mesh format, bool option = false);

		private delegate void DrawRegionRectangleHandler(ICanvas canvas, FillBrush brush, Rectangle rect);

		private delegate void DrawRegionRectangleFHandler(ICanvas canvas, FillBrush brush, RectangleF rect);

		private delegate void FillRectangleAtHandler(ICanvas canvas, FillBrush brush, Rectangle rect, int x, int y);

		private delegate void FillEllipseHandler(ICanvas canvas, FillBrush brush, Rectangle rect);
	}
}
