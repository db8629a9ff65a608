/*
 * Declares a disposable drawing-surface contract, plus enums for fill style and text trimming. The
 * contract covers stroke and fill primitives, text drawing and measurement, image drawing,
 * clipping, transforms, opacity and state save and restore. Bitmaps enter through CreateCanvas,
 * which yields a Canvas that the DrawImage overloads accept and ReleaseCanvas takes back. Whole
 * contexts can also be drawn into one another, and CreateSubContext produces a new context of a
 * given pixel size. Integer Rectangle and float RectangleF overloads sit side by side for images
 * and regions.
 */
using System;
using Bitmap = System.Drawing.Bitmap;
using Rectangle = System.Drawing.Rectangle;
using RectangleF = System.Drawing.RectangleF;

namespace AircraftSystems
{
    /// <summary>
    /// Because the interface extends IDisposable, every context is disposable, including ones
    /// returned by CreateSubContext.
    /// </summary>
    public interface IGraphicsContext : IDisposable
    {
        void SetBrush(Brush brush);
        void FillGradient(Pen pen, float x1, float y1, float x2, float y2, float x3, float y3);
        void DrawPolyline(Pen pen, PointF[] points, float tension);
        void FillEllipse(Pen pen, float x, float y, float width, float height);
        /// <summary>
        /// Of the Canvas overloads, only this one also takes an opacity. The other ImageSettings
        /// overloads describe the source as integers, floats or a RectangleF.
        /// </summary>
        void DrawImage(Canvas canvas, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, ImageSettings settings, float opacity);
        void DrawImage(Canvas canvas, Rectangle destination, RectangleF source, ImageSettings settings);
        void DrawImage(Canvas canvas, float x, float y);
        void DrawImage(Canvas canvas, int x, int y, int width, int height);
        void DrawImage(Canvas canvas, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageSettings settings);
        void DrawImage(Canvas canvas, RectangleF destination, RectangleF source, ImageSettings settings);
        void FillRectangle(Pen pen, float x, float y, float width, float height);
        void DrawLines(Pen pen, PointF[] points);
        void DrawOutline(Pen pen, OutlinePath path);
        void DrawPolygon(Pen pen, PointF[] points);
        void DrawEllipse(Pen pen, float x, float y, float width, float height);
        /// <summary>
        /// clip defaults to false, so calls that omit it pass false.
        /// </summary>
        void DrawText(string text, TextFormat format, TextBrush brush, RectangleF bounds, StringLayout layout, bool clip = false);
        void FillRect(TextBrush brush, float x, float y, float width, float height);
        void FillOutline(TextBrush brush, OutlinePath path);
        void FillArc(TextBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void FillPolygonText(TextBrush brush, PointF[] points);
        void FillOval(TextBrush brush, float x, float y, float width, float height);
        bool ContainsPoint(float x, float y, float width, float height);
        TextMetrics MeasureText(string text, TextFormat format, StringLayout layout);
        void BeginFrame();
        void EndFrame();
        /// <summary>
        /// RestoreState takes the GraphicsState value that SaveState returns, so the two are used
        /// as a pair around temporary changes.
        /// </summary>
        void RestoreState(GraphicsState state);
        void SetOpacity(float opacity);
        GraphicsState SaveState();
        void Translate(float dx, float dy);
        /// <summary>
        /// The three FillRegion overloads differ only in the shape: an integer Rectangle, a float
        /// RectangleF or an OutlinePath, each combined through a SetOperation.
        /// </summary>
        void FillRegion(Rectangle rectangle, SetOperation operation);
        void FillRegion(RectangleF rectangle, SetOperation operation);
        void FillRegion(OutlinePath path, SetOperation operation);
        void Scale(float sx, float sy);
        float GetLineHeight(TextFormat format);
        RectangleF MeasureTextBounds(string text, TextFormat format, RectangleF bounds, StringLayout layout);
        void SetClipRect(Rectangle rectangle);
        void ResetClip();
        void ResetTransform();
        void Flush();
        Canvas CreateCanvas(Bitmap bitmap);
        void ReleaseCanvas(Canvas canvas);
        /// <summary>
        /// The floats give the destination rectangle first and then the source rectangle, each as
        /// x, y, width and height, followed by settings and opacity.
        /// </summary>
        void DrawImage(IGraphicsContext source, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageSettings settings, float opacity);
        void DrawImage(IGraphicsContext source, float x, float y);
        IGraphicsContext CreateSubContext(int width, int height);
        bool IsSameContext(IGraphicsContext other);
    }

    public enum FillStyle : int
    {
        None = 0,
        Solid = 1,
        Hatch = 2,
        Texture = 3
    }

    public enum TrimMode : int
    {
        None = 0,
        Character = 1,
        Word = 2,
        EllipsisCharacter = 3,
        EllipsisWord = 4,
        EllipsisPath = 5
    }
}
