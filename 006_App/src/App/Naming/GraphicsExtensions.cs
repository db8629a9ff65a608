using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Naming
{
	/// <summary>
	/// Extension methods that let callers hand System.Drawing points, rectangles and GDI+ matrices
	/// to ICanvas. Each Surface overload calls GetImage(canvas) on the surface and passes the
	/// result on. The text and clip overloads fill in a fixed alignment or clip mode.
	/// </summary>
	internal static class GraphicsExtensions
	{
		// MARK: - Utility extensions

		private const float UnitFactor = 0.0017683882f;
		/// <summary>
		/// Scales by the fixed UnitFactor; for example, 1000f becomes about 1.7683882f.
		/// </summary>
		public static float ToUnits(this float value)
		{
			return value * UnitFactor;
		}


		// MARK: - Matrix interop (GDI+ <-> System.Numerics)

		// Matrix already is the 2x3 layout - copy M11,M12 / M21,M22 / OffsetX,OffsetY.
		public static System.Numerics.Matrix3x2 ToMatrix3x2(this Matrix matrix)
		{
			// Elements returns the six values in the order M11, M12, M21, M22, OffsetX, OffsetY.
			// It is read once into e so all six come from the same array.
			var e = matrix.Elements;
			// Matrix3x2 keeps its translation in M31 and M32, so e[4] and e[5] (OffsetX and
			// OffsetY) land there.
			return new System.Numerics.Matrix3x2(e[0], e[1], e[2], e[3], e[4], e[5]);
		}

		/// <summary>
		/// Returns a new GDI+ Matrix, which wraps a native object and is IDisposable. The caller
		/// owns it and should dispose it.
		/// </summary>
		public static Matrix ToMatrix(this System.Numerics.Matrix3x2 matrix)
		{
			// The GDI+ constructor takes the translation as its last two arguments (dx, dy),
			// matching M31 and M32.
			return new Matrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32);
		}


		// MARK: - Graphics extensions

		// DrawEllipse - RectangleF overload.
		public static void DrawEllipse(this ICanvas canvas, Pen2 pen, RectangleF rect)
		{
			canvas.DrawEllipse(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		// DrawRoundedRectangle - RectangleF + radius overload.
		public static void DrawRoundedRectangle(this ICanvas canvas, Pen2 pen, RectangleF rect, float radiusX, float radiusY)
		{
			canvas.DrawRoundedRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height, radiusX, radiusY);
		}


		// DrawImage - Point overload.
		public static void DrawImage(this ICanvas canvas, Surface image, Point p)
		{
			// The point's ints are cast to float, so the call goes to the float point form, which
			// resolves the surface.
			DrawImage(canvas, image, (float)p.X, (float)p.Y);
		}

		// DrawImage - Rectangle overload.
		public static void DrawImage(this ICanvas canvas, Surface image, Rectangle r)
		{
			// Rectangle's fields are ints, so this goes to the integer rectangle form.
			DrawImage(canvas, image, r.X, r.Y, r.Width, r.Height);
		}


		// DrawImageUnscaled - Rectangle overload.
		public static void DrawImageUnscaled(this ICanvas canvas, Surface image, Rectangle p)
		{
			// Only the corner of p is used; its Width and Height are ignored.
			DrawImage(canvas, image, (float)p.X, (float)p.Y);
		}

		// DrawImageUnscaled - point overload.
		public static void DrawImageUnscaled(this ICanvas canvas, Surface image, int x, int y)
		{
			DrawImage(canvas, image, (float)x, (float)y);
		}

		// DrawImageUnscaled - point (float) overload.
		public static void DrawImageUnscaled(this ICanvas canvas, Surface image, float x, float y)
		{
			DrawImage(canvas, image, x, y);
		}

		// DrawImageUnscaled - canvas overload.
		public static void DrawImageUnscaled(this ICanvas canvas, ICanvas other, int x, int y)
		{
			// Draws another canvas directly, with no GetImage step, unlike the Surface overloads.
			canvas.DrawImage(other, (float)x, (float)y);
		}

		// DrawImage - full rectangle overload.
		public static void DrawImage(this ICanvas canvas, Surface image, Rectangle destRect, int srcX, int srcY, int srcW, int srcH, ImageUnit srcUnit, float alpha)
		{
			// GetImage is called on every draw, with the target canvas as its argument.
			canvas.DrawImage(image.GetImage(canvas), destRect, srcX, srcY, srcW, srcH, srcUnit, alpha);
		}

		// DrawImage - RectangleF source rectangle overload.
		public static void DrawImage(this ICanvas canvas, Surface image, Rectangle destRect, RectangleF srcRect, ImageUnit srcUnit)
		{
			canvas.DrawImage(image.GetImage(canvas), destRect, srcRect, srcUnit);
		}

		// DrawImage - point form.
		public static void DrawImage(this ICanvas canvas, Surface image, float x, float y)
		{
			// The other Surface overloads either end here or, like this one, resolve the surface
			// themselves before calling ICanvas.
			canvas.DrawImage(image.GetImage(canvas), x, y);
		}

		// DrawImage - integer rectangle form.
		public static void DrawImage(this ICanvas canvas, Surface image, int x, int y, int width, int height)
		{
			// The width and height are passed on as ints, without casting to float.
			canvas.DrawImage(image.GetImage(canvas), x, y, width, height);
		}

		// DrawImage - full rectangle float overload.
		public static void DrawImage(this ICanvas canvas, Surface image, Rectangle destRect, float srcX, float srcY, float srcW, float srcH, ImageUnit srcUnit)
		{
			canvas.DrawImage(image.GetImage(canvas), destRect, srcX, srcY, srcW, srcH, srcUnit);
		}

		// DrawImage - RectangleF rect form.
		public static void DrawImage(this ICanvas canvas, Surface image, RectangleF destRect, RectangleF srcRect, ImageUnit srcUnit)
		{
			canvas.DrawImage(image.GetImage(canvas), destRect, srcRect, srcUnit);
		}

		// DrawLine - point overload.
		public static void DrawLine(this ICanvas canvas, Pen2 pen, Point start, Point end)
		{
			// The Point coordinates are passed as separate values, start first, so the line runs
			// from start to end.
			canvas.DrawLine(pen, start.X, start.Y, end.X, end.Y);
		}


		// DrawRectangle - rectangle overload.
		public static void DrawRectangle(this ICanvas canvas, Pen2 pen, Rectangle rect)
		{
			canvas.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		// DrawRectangle - RectangleF overload.
		public static void DrawRectangle(this ICanvas canvas, Pen2 pen, RectangleF rect)
		{
			canvas.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}


		// DrawString - coordinate overload, without alignment.
		public static void DrawString(this ICanvas canvas, string text, Font2 font, Brush2 brush, float x, float y, bool noClip = false)
		{
			// A zero-size rectangle at (x, y) carries only the origin. TextAlignment.Placeholder
			// is the alignment used when none is given.
			canvas.DrawString(text, font, brush, new RectangleF(x, y, 0, 0), TextAlignment.Placeholder, noClip);
		}

		// DrawString - RectangleF overload, without alignment.
		public static void DrawString(this ICanvas canvas, string text, Font2 font, Brush2 brush, RectangleF rectangleF, bool noClip = false)
		{
			canvas.DrawString(text, font, brush, rectangleF, TextAlignment.Placeholder, noClip);
		}

		// DrawString - coordinate overload, with alignment.
		public static void DrawString(this ICanvas canvas, string text, Font2 font, Brush2 brush, float x, float y, TextAlignment alignment, bool noClip = false)
		{
			// Same zero-size origin rectangle as the overload above, but with the caller's
			// alignment.
			canvas.DrawString(text, font, brush, new RectangleF(x, y, 0, 0), alignment, noClip);
		}


		// FillRectangle - Rectangle overload.
		public static void FillRectangle(this ICanvas canvas, Brush2 brush, Rectangle rect)
		{
			canvas.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
		}

		// FillRectangle - RectangleF overload.
		public static void FillRectangle(this ICanvas canvas, Brush2 brush, RectangleF rect)
		{
			canvas.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
		}


		// FillGradientEllipse - ellipse overload.
		public static void FillGradientEllipse(this ICanvas canvas, Brush2 brush, Rectangle ellipse, int transparency, int MiddleColorStop)
		{
			// transparency and MiddleColorStop are passed through unchanged; this overload does no
			// range check.
			canvas.FillGradientEllipse(brush, ellipse.X, ellipse.Y, ellipse.Width, ellipse.Height, transparency, MiddleColorStop);
		}


		// FillEllipse - rectangle overload.
		public static void FillEllipse(this ICanvas canvas, Brush2 brush, Rectangle rect)
		{
			canvas.FillEllipse(brush, rect.X, rect.Y, rect.Width, rect.Height);
		}

		// FillEllipse - RectangleF overload.
		public static void FillEllipse(this ICanvas canvas, Brush2 brush, RectangleF rect)
		{
			canvas.FillEllipse(brush, rect.X, rect.Y, rect.Width, rect.Height);
		}


		public static SizeSpec MeasureString(this ICanvas canvas, string text, Font2 font)
		{
			// Uses the same default alignment as the DrawString overloads without alignment, so
			// measuring and drawing text agree.
			return canvas.MeasureString(text, font, TextAlignment.Placeholder);
		}


		public static void SetClip(this ICanvas canvas, PathSpec path)
		{
			// Every two-argument SetClip here fixes the mode to ClipMode.Replace.
			canvas.SetClip(path, ClipMode.Replace);
		}

		public static void SetClip(this ICanvas canvas, Rectangle rect)
		{
			// Same as the path overload: the Rectangle is passed on with ClipMode.Replace.
			canvas.SetClip(rect, ClipMode.Replace);
		}

		// SetClip - RectangleF overload.
		public static void SetClip(this ICanvas canvas, RectangleF rect)
		{
			// The float rectangle is passed on unchanged, not rounded to ints.
			canvas.SetClip(rect, ClipMode.Replace);
		}
	}
}
