/*
 * Describes an abstract two-dimensional drawing surface that callers can dispose. It supports
 * stroking and filling shapes, drawing text and images, transforms, clipping and saved states. Its
 * signatures pair up calls: Save returns the SavedGraphicsState that Restore takes, and LoadImage
 * returns an ImageHandle that ReleaseImage takes. BeginRecording returns another ICanvas, and
 * EndRecording takes that canvas back and reports success as a bool. A canvas can also be the
 * source of DrawImage, so one surface can be copied onto another.
 */
using System;
using System.Drawing;

namespace Dispatch
{
    internal interface ICanvas : IDisposable
    {
        void SetRenderHint(ClipRegionRef hint);
        void DrawArc(Pen2 pen, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void DrawCurve(Pen2 pen, PointF2[] points, float tension);
        void DrawEllipse(Pen2 pen, float x, float y, float width, float height);
        /// <summary>
        /// The source rectangle is given as separate integers, and opacity is applied on top of the
        /// image attributes.
        /// </summary>
        void DrawImage(ImageHandle image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, ImageAttributesRef attributes, float opacity);
        void DrawImage(ImageHandle image, Rectangle destRect, RectangleF srcRect, ImageAttributesRef attributes);
        void DrawImage(ImageHandle image, float x, float y);
        void DrawImage(ImageHandle image, int x, int y, int width, int height);
        void DrawImage(ImageHandle image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes);
        void DrawImage(ImageHandle image, RectangleF destRect, RectangleF srcRect, ImageAttributesRef attributes);
        void DrawLine(Pen2 pen, float x1, float y1, float x2, float y2);
        void DrawLines(Pen2 pen, PointF2[] points);
        void DrawPath(Pen2 pen, PathRef path);
        void DrawPolygon(Pen2 pen, PointF2[] points);
        void DrawRectangle(Pen2 pen, float x, float y, float width, float height);
        /// <summary>
        /// The default of option is compiled into each call made through this interface, so a
        /// default declared by an implementation does not apply to those calls.
        /// </summary>
        void DrawString(string text, FontRef font, BrushRef brush, RectangleF layoutRect, Mesh format, bool option = false);
        void FillRectangle(BrushRef brush, float x, float y, float width, float height);
        void FillPath(BrushRef brush, PathRef path);
        void FillPie(BrushRef brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void FillPolygon(BrushRef brush, PointF2[] points);
        void FillEllipse(BrushRef brush, float x, float y, float width, float height);
        bool IsVisible(float x, float y, float width, float height);
        /// <summary>
        /// MeasureString returns a TextSize, and MeasureStringBounds returns a RectangleF laid out
        /// within a given rectangle.
        /// </summary>
        TextSize MeasureString(string text, FontRef font, Mesh format);
        void BeginControl();
        void EndControl();
        void Restore(SavedGraphicsState state);
        void RotateTransform(float angle);
        SavedGraphicsState Save();
        void TranslateTransform(float dx, float dy);
        /// <summary>
        /// The three SetClip overloads take an integer rectangle, a float rectangle or a path, each
        /// combined with the current clip according to the PaintStyle.
        /// </summary>
        void SetClip(Rectangle rect, PaintStyle combineMode);
        void SetClip(RectangleF rect, PaintStyle combineMode);
        void SetClip(PathRef path, PaintStyle combineMode);
        void ScaleTransform(float sx, float sy);
        float GetFontHeight(FontRef font);
        RectangleF MeasureStringBounds(string text, FontRef font, RectangleF layoutRect, Mesh format);
        void Clear(Rectangle area);
        void ResetTransform();
        void ResetClip();
        void ResetState();
        ImageHandle LoadImage(Bitmap bitmap);
        void ReleaseImage(ImageHandle image);
        /// <summary>
        /// Copies the source canvas's region srcX, srcY, srcWidth, srcHeight into the destination
        /// rectangle, scaling it when the two sizes differ.
        /// </summary>
        void DrawImage(ICanvas source, float destX, float destY, float destWidth, float destHeight, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes, float opacity);
        void DrawImage(ICanvas source, float x, float y);
        ICanvas BeginRecording(int width, int height);
        bool EndRecording(ICanvas canvas);
    }
}
