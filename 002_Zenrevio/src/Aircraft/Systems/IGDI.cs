/*
 * Declares the drawing-side contracts: a predicate that tests a FeatureId, registration of
 * IStateListener objects, a change-notification delegate, a fill-style choice and
 * IGraphicsContext, a disposable drawing surface. IGraphicsContext gathers in one type the
 * operations a renderer needs: outlined and filled shapes, text measurement and output, image
 * drawing from handles or from another context, clipping, transform changes and off-screen layers.
 * The interface itself fixes no call order among BeginDraw, EndDraw and Flush.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Aircraft_Systems
{
    public interface IFilterable
    {
        bool Matches(FeatureId featureId);
    }

    internal interface IPointerListener
    {
        void AddListener(IStateListener listener);
        void RemoveListener(IStateListener listener);
    }

    internal delegate void ChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Only None is numbered; Solid, Hatch and Texture follow implicitly as 1, 2 and 3, so
    /// inserting a member shifts the later values.
    /// </summary>
    internal enum FillStyle
    {
        None = 0,
        Solid,
        Hatch,
        Texture
    }

    /// <summary>
    /// Deriving from IDisposable lets a context be held in a using block so Dispose runs when the
    /// block exits.
    /// </summary>
    internal interface IGraphicsContext : IDisposable
    {
        void Clear(DrawColor color);
        void DrawArc(DrawPen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void DrawCurve(DrawPen pen, DrawPoint[] points, float tension);
        void DrawEllipse(DrawPen pen, float x, float y, float width, float height);
        /// <summary>
        /// The DrawImage overloads differ in how the source region is given (separate ints,
        /// separate floats or a RectangleF), in whether the destination is integer or float, and in
        /// whether attributes and opacity are passed.
        /// </summary>
        void DrawImage(ImageHandle image, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, ImageDrawAttributes attributes, float opacity);
        void DrawImage(ImageHandle image, Rectangle destination, RectangleF source, ImageDrawAttributes attributes);
        void DrawImage(ImageHandle image, float x, float y);
        void DrawImage(ImageHandle image, int x, int y, int width, int height);
        void DrawImage(ImageHandle image, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageDrawAttributes attributes);
        void DrawImage(ImageHandle image, RectangleF destination, RectangleF source, ImageDrawAttributes attributes);
        void DrawLine(DrawPen pen, float x1, float y1, float x2, float y2);
        void DrawLines(DrawPen pen, DrawPoint[] points);
        void DrawPath(DrawPen pen, GraphicsPathData path);
        void DrawPolygon(DrawPen pen, DrawPoint[] points);
        void DrawRectangle(DrawPen pen, float x, float y, float width, float height);
        /// <summary>
        /// noWrap defaults to false; C# takes that default from the type named at the call site, so
        /// a call through this interface uses false even if an implementation declares another
        /// default.
        /// </summary>
        void DrawString(string text, DrawFont font, DrawBrush brush, RectangleF layout, TextFormat format, bool noWrap = false);
        void FillEllipse(DrawBrush brush, float x, float y, float width, float height);
        void FillPath(DrawBrush brush, GraphicsPathData path);
        void FillPie(DrawBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void FillPolygon(DrawBrush brush, DrawPoint[] points);
        void FillRectangle(DrawBrush brush, float x, float y, float width, float height);
        bool IsVisible(float x, float y, float width, float height);
        TextSize MeasureString(string text, DrawFont font, TextFormat format);
        void ResetClip();
        void ResetTransform();
        /// <summary>
        /// SetTransform takes the same TransformMatrix type that GetTransform returns, so a caller
        /// can save the current matrix, apply rotate, scale or translate, and then put the saved
        /// one back.
        /// </summary>
        void SetTransform(TransformMatrix matrix);
        void RotateTransform(float angle);
        TransformMatrix GetTransform();
        void ScaleTransform(float scaleX, float scaleY);
        /// <summary>
        /// The three SetClip overloads take an integer rectangle, a float rectangle or a path, each
        /// combined through a ClipMode.
        /// </summary>
        void SetClip(Rectangle rectangle, ClipMode mode);
        void SetClip(RectangleF rectangle, ClipMode mode);
        void SetClip(GraphicsPathData path, ClipMode mode);
        void TranslateTransform(float dx, float dy);
        float GetFontHeight(DrawFont font);
        RectangleF MeasureStringBounds(string text, DrawFont font, RectangleF layout, TextFormat format);
        void SetViewport(Rectangle bounds);
        void BeginDraw();
        void EndDraw();
        void Flush();
        /// <summary>
        /// The ImageHandle made from a Bitmap here is the type that ReleaseImage takes back and
        /// that the handle-based DrawImage overloads draw.
        /// </summary>
        ImageHandle CreateImage(Bitmap bitmap);
        void ReleaseImage(ImageHandle image);
        /// <summary>
        /// These overloads read from another IGraphicsContext, the type CreateLayer returns, so a
        /// layer can be drawn onto this context; the first takes float source and destination
        /// rectangles plus attributes and opacity, and the second places the whole source at a
        /// point.
        /// </summary>
        void DrawImage(IGraphicsContext source, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageDrawAttributes attributes, float opacity);
        void DrawImage(IGraphicsContext source, float x, float y);
        IGraphicsContext CreateLayer(int width, int height);
        /// <summary>
        /// Returns a bool, whereas ReleaseImage returns nothing; what false means is left to each
        /// implementation.
        /// </summary>
        bool ReleaseLayer(IGraphicsContext layer);
    }
}
