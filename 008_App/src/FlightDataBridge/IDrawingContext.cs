/*
 * Declares a disposable drawing surface covering shape, image and text drawing, clip and transform
 * control, state capture and restore, and off-screen surfaces that can be drawn onto another
 * context. Shape calls take a DrawShape, while clip, origin, transform, polyline and scale calls
 * take a TextLayer. Because the interface extends IDisposable, each context, including one
 * returned by CreateCompatible, should be disposed after use, for example in a using block.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace FlightDataBridge;

internal interface IDrawingContext : IDisposable
{
	void SetPen(PenStyle pen);

	void DrawArc(DrawShape shape, float x, float y, float width, float height, float startAngle, float sweepAngle);

	void DrawCurve(DrawShape shape, PointF[] points, float tension);

	void DrawBox(DrawShape shape, float x, float y, float width, float height);

	/// <summary>
	/// This overload takes an integer source rectangle plus a scaling mode and an opacity value;
	/// the overloads below take source bounds as a RectangleF or as separate floats.
	/// </summary>
	void DrawImage(ImageSurface image, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, ImageScaling scaling, float opacity);

	void DrawImage(ImageSurface image, Rectangle destination, RectangleF source, ImageScaling scaling);

	void DrawImage(ImageSurface image, float x, float y);

	void DrawImage(ImageSurface image, int x, int y, int width, int height);

	void DrawImage(ImageSurface image, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageScaling scaling);

	void DrawImage(ImageSurface image, RectangleF destination, RectangleF source, ImageScaling scaling);

	void FillRectangle(DrawShape shape, float x, float y, float width, float height);

	void FillPolygon(DrawShape shape, PointF[] points);

	/// <summary>
	/// The region to fill is a SizeSpec, the same type that SetClipRegion and TranslateOrigin
	/// accept.
	/// </summary>
	void FillRegion(DrawShape shape, SizeSpec region);

	void DrawLines(DrawShape shape, PointF[] points);

	void DrawEllipse(DrawShape shape, float x, float y, float width, float height);

	/// <summary>
	/// When wrap is omitted it defaults to false.
	/// </summary>
	void DrawText(string text, FontSpec font, TextLayer layer, RectangleF bounds, TextAlignment alignment, bool wrap = false);

	void SetClipRect(TextLayer layer, float x, float y, float width, float height);

	void TranslateOrigin(TextLayer layer, SizeSpec offset);

	/// <summary>
	/// The six values form a 2D affine matrix: m11, m12, m21 and m22 give the linear part, and dx
	/// and dy give the translation, as in System.Drawing.Drawing2D.Matrix.
	/// </summary>
	void SetTransform(TextLayer layer, float m11, float m12, float m21, float m22, float dx, float dy);

	void DrawPolyline(TextLayer layer, PointF[] points);

	void ScaleBy(TextLayer layer, float x, float y, float width, float height);

	bool IsVisible(float x, float y, float width, float height);

	TextMetrics MeasureText(string text, FontSpec font, TextAlignment alignment);

	void BeginDraw();

	void EndDraw();

	/// <summary>
	/// CaptureState returns the DrawState type that PushState accepts, so a snapshot taken before
	/// Rotate, Translate or Scale can be passed back afterwards.
	/// </summary>
	void PushState(DrawState state);

	void Rotate(float angle);

	DrawState CaptureState();

	void Translate(float dx, float dy);

	/// <summary>
	/// SetClipRegion has integer, float and SizeSpec overloads, and each takes a SetOperation that
	/// tells how the new region combines with the current clip.
	/// </summary>
	void SetClipRegion(Rectangle region, SetOperation operation);

	void SetClipRegion(RectangleF region, SetOperation operation);

	void SetClipRegion(SizeSpec region, SetOperation operation);

	void Scale(float scaleX, float scaleY);

	float MeasureFontHeight(FontSpec font);

	RectangleF GetTextBounds(string text, FontSpec font, RectangleF bounds, TextAlignment alignment);

	void SetViewport(Rectangle viewport);

	void ResetTransform();

	void Reset();

	void Clear();

	/// <summary>
	/// LoadBitmap wraps a System.Drawing Bitmap as an ImageSurface for the DrawImage overloads, and
	/// ReleaseBitmap takes that surface back.
	/// </summary>
	ImageSurface LoadBitmap(Bitmap bitmap);

	void ReleaseBitmap(ImageSurface image);

	/// <summary>
	/// These overloads use another IDrawingContext as the image source, such as one made by
	/// CreateCompatible with a given width and height.
	/// </summary>
	void DrawImage(IDrawingContext source, float sourceX, float sourceY, float sourceWidth, float sourceHeight, float destinationX, float destinationY, float destinationWidth, float destinationHeight, ImageScaling scaling, float opacity);

	void DrawImage(IDrawingContext source, float x, float y);

	IDrawingContext CreateCompatible(int width, int height);

	bool IsCompatible(IDrawingContext other);
}
