/*
 * Declares a drawing surface modeled on System.Drawing's Graphics, taking project wrappers for
 * brushes, images, fonts, regions and formats in place of GDI+ objects. Callers draw, fill, clip
 * and transform through it. Save returns an IGraphicsState that Restore accepts. The context is
 * IDisposable, so whoever creates it must dispose it. CreateSubContext gives another context of a
 * set pixel size, and the DrawImage overloads that take a VisitContext can draw from such a
 * context.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CduClient
{
    internal interface VisitContext : IDisposable
    {
        void ApplyOptions(IPaintOptions options);

        void FillPie(IBrushTarget brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void FillClosedCurve(IBrushTarget brush, PointData[] points, float tension);

        void FillRectangle(IBrushTarget brush, float x, float y, float width, float height);

        void DrawImage(IImageResource image, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, IImageAttributes attributes, float opacity);

        void DrawImage(IImageResource image, Rectangle destination, RectangleF source, IImageAttributes attributes);

        void DrawImage(IImageResource image, float x, float y);

        void DrawImage(IImageResource image, float x, float y, float scale);

        void DrawImage(IImageResource image, int x, int y, int width, int height);

        void DrawImage(IImageResource image, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, IImageAttributes attributes);

        void DrawImage(IImageResource image, RectangleF destination, RectangleF source, IImageAttributes attributes);

        void FillEllipse(IBrushTarget brush, float x, float y, float width, float height);

        void DrawCurve(IBrushTarget brush, PointData[] points);

        void FillRegion(IBrushTarget brush, IGraphicsRegion region);

        void FillPolygon(IBrushTarget brush, PointData[] points);

        void DrawRectangle(IBrushTarget brush, float x, float y, float width, float height);

        /// <summary>
        /// The clip argument is optional and is false when left out.
        /// </summary>
        void DrawString(string text, IFontResource font, IStringBrush brush, RectangleF layout, IStringFormat format, bool clip = false);

        void ClipRectangle(IStringBrush brush, float x, float y, float width, float height);

        void ClipRegion(IStringBrush brush, IGraphicsRegion region);

        void SetTransform(IStringBrush brush, float m11, float m12, float m21, float m22, float dx, float dy);

        void TransformPoints(IStringBrush brush, PointData[] points);

        void TranslateClip(IStringBrush brush, float x, float y, float width, float height);

        bool IsVisible(float x, float y, float width, float height);

        TextMeasurement MeasureString(string text, IFontResource font, IStringFormat format);

        void ResetClip();

        void ResetTransform();

        void Restore(IGraphicsState state);

        void SetOpacity(float opacity);

        IGraphicsState Save();

        void TranslateTransform(float dx, float dy);

        /// <summary>
        /// Three overloads accept an integer rectangle, a float rectangle or a region, each with
        /// the same CombineMode.
        /// </summary>
        void CombineClip(Rectangle rectangle, CombineMode mode);

        void CombineClip(RectangleF rectangle, CombineMode mode);

        void CombineClip(IGraphicsRegion region, CombineMode mode);

        void ScaleTransform(float scaleX, float scaleY);

        float GetFontHeight(IFontResource font);

        /// <summary>
        /// Returns bounds within a given layout rectangle, while MeasureString returns a
        /// TextMeasurement.
        /// </summary>
        RectangleF MeasureStringBounds(string text, IFontResource font, RectangleF layout, IStringFormat format);

        void IntersectClip(Rectangle rectangle);

        void BeginLayer();

        void EndLayer();

        void Flush();

        /// <summary>
        /// Wraps a Bitmap as an IImageResource, which DisposeImage takes back.
        /// </summary>
        IImageResource CreateImage(Bitmap bitmap);

        void DisposeImage(IImageResource image);

        /// <summary>
        /// Draws from another context: four floats give the source rectangle and four give the
        /// destination rectangle.
        /// </summary>
        void DrawImage(VisitContext source, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, IImageAttributes attributes, float opacity);

        void DrawImage(VisitContext source, float x, float y);

        /// <summary>
        /// Width and height are integers, so a sub-context always has a whole-pixel size.
        /// </summary>
        VisitContext CreateSubContext(int width, int height);

        bool IsValid(VisitContext other);
    }
}
