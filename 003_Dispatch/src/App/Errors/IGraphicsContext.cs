/*
 * IGraphicsContext is a disposable drawing surface that callers use for stroking, filling, drawing
 * images and text, and measuring. Outline calls (Draw*) take one pen-like parameter type, and
 * filled shapes (Fill*) take a separate brush-like type. Images come from CreateImage and go back
 * through ReleaseImage. Transforms can be set, read, combined with rotate, scale and translate
 * steps, or reset, and clipping can be set, excluded or reset. CreateLayer returns another context
 * of the same interface, which the context-taking DrawImage overloads can draw back onto a
 * surface.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Tracing;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Xml.Serialization;

namespace App.Errors
{
	/// <summary>
	/// Contexts inherit IDisposable, so any context a caller obtains, including one from
	/// CreateLayer, has to be disposed by that caller.
	/// </summary>
	internal interface IGraphicsContext : IDisposable
	{
		void SetMode(_UvacDWxeNCyxOvF7ReqDsxTigyH mode);

		void DrawArc(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, float x, float y, float width, float height, float startAngle, float sweepAngle);

		void DrawCurve(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, _V4WQk2ew8xnAGqTrXsteA1a24TS[] points, float tension);

		void DrawEllipse(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, float x, float y, float width, float height);

		/// <summary>
		/// srcUnit gives the DrawingUnit in which the source rectangle values are expressed;
		/// several overloads take it alongside the destination.
		/// </summary>
		void DrawImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, DrawingUnit srcUnit, float opacity);

		void DrawImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image, Rectangle destRect, RectangleF srcRect, DrawingUnit srcUnit);

		void DrawImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image, float x, float y);

		void DrawImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image, float x, float y, float opacity);

		void DrawImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image, int x, int y, int width, int height);

		void DrawImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, DrawingUnit srcUnit);

		void DrawImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image, RectangleF destRect, RectangleF srcRect, DrawingUnit srcUnit);

		void DrawLine(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, float x1, float y1, float x2, float y2);

		void DrawLines(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, _V4WQk2ew8xnAGqTrXsteA1a24TS[] points);

		void DrawPath(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, _L4NnHfzbtY4e2nWblzhyLTSfMal path);

		void DrawPolygon(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, _V4WQk2ew8xnAGqTrXsteA1a24TS[] points);

		void DrawRectangle(_sXyeZIfp0cOMIfcwzhOcug9wcfP pen, float x, float y, float width, float height);

		/// <summary>
		/// flag is optional, and callers that leave it out pass false.
		/// </summary>
		void DrawString(string text, _8gJDG0yjfI8WnA725kuFcRA9T8OA font, _6KXYt0wlcjQiqk4FtB3XLrFIzSL brush, RectangleF layoutRect, _ktJOGyIPrmQcrSxcyHro0iKJ132 format, bool flag = false);

		void FillEllipse(_6KXYt0wlcjQiqk4FtB3XLrFIzSL brush, float x, float y, float width, float height);

		void FillPath(_6KXYt0wlcjQiqk4FtB3XLrFIzSL brush, _L4NnHfzbtY4e2nWblzhyLTSfMal path);

		void FillPie(_6KXYt0wlcjQiqk4FtB3XLrFIzSL brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

		void FillPolygon(_6KXYt0wlcjQiqk4FtB3XLrFIzSL brush, _V4WQk2ew8xnAGqTrXsteA1a24TS[] points);

		void FillRectangle(_6KXYt0wlcjQiqk4FtB3XLrFIzSL brush, float x, float y, float width, float height);

		bool IsVisible(float x, float y, float width, float height);

		_1RyJcwqjUm4SGfrLk2GEVLZyIxs GetTextMetrics(string text, _8gJDG0yjfI8WnA725kuFcRA9T8OA font, _ktJOGyIPrmQcrSxcyHro0iKJ132 format);

		/// <summary>
		/// Save and Restore take no arguments, so any state they keep lives inside the context;
		/// GetTransform and SetTransform instead pass the transform value explicitly.
		/// </summary>
		void Save();

		void Restore();

		void SetTransform(_WL778WKmYtmnb9UOWkdkBtbZ23F transform);

		void RotateTransform(float angle);

		_WL778WKmYtmnb9UOWkdkBtbZ23F GetTransform();

		void ScaleTransform(float scaleX, float scaleY);

		/// <summary>
		/// The SetClip overloads accept an integer rectangle, a float rectangle or a path, each
		/// with a combine-mode value; ExcludeClip takes only an integer rectangle, and ResetClip
		/// takes nothing.
		/// </summary>
		void SetClip(Rectangle rect, _cBJr38i0LyX7vHDW2QlEOi1HTxG combineMode);

		void SetClip(RectangleF rect, _cBJr38i0LyX7vHDW2QlEOi1HTxG combineMode);

		void SetClip(_L4NnHfzbtY4e2nWblzhyLTSfMal path, _cBJr38i0LyX7vHDW2QlEOi1HTxG combineMode);

		void TranslateTransform(float dx, float dy);

		float GetFontHeight(_8gJDG0yjfI8WnA725kuFcRA9T8OA font);

		RectangleF MeasureString(string text, _8gJDG0yjfI8WnA725kuFcRA9T8OA font, RectangleF layoutRect, _ktJOGyIPrmQcrSxcyHro0iKJ132 format);

		void ExcludeClip(Rectangle rect);

		void ResetClip();

		void ResetTransform();

		void Flush();

		/// <summary>
		/// CreateImage builds the image type used by DrawImage from a System.Drawing Bitmap, and
		/// ReleaseImage is its counterpart for handing an image back.
		/// </summary>
		_Ul7lQ0m3gXRsMc8S4E9A63ybGlt CreateImage(Bitmap bitmap);

		void ReleaseImage(_Ul7lQ0m3gXRsMc8S4E9A63ybGlt image);

		/// <summary>
		/// These overloads take another IGraphicsContext as the source, such as one returned by
		/// CreateLayer; the first takes full source and destination rectangles, a unit and opacity,
		/// and the second takes only a position.
		/// </summary>
		void DrawImage(IGraphicsContext source, float destX, float destY, float destWidth, float destHeight, float srcX, float srcY, float srcWidth, float srcHeight, DrawingUnit srcUnit, float opacity);

		void DrawImage(IGraphicsContext source, float x, float y);

		IGraphicsContext CreateLayer(int width, int height);

		bool IsCompatible(IGraphicsContext other);
	}
}
