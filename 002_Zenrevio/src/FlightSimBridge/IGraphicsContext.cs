/*
 * Abstracts a disposable 2D drawing surface: outlining and filling shapes, drawing images and
 * text, measuring text, clipping, scaling and translating the view, saving state and working with
 * offscreen buffers. Outlines and some fills take a GraphicsPen, while the other fills and text
 * take a GraphicsBrush. State calls appear as pairs: SaveState with RestoreState, BeginContainer
 * with EndContainer, and SaveBrushState with RestoreBrushState. Offscreen drawing goes through
 * CreateCompatibleContext or CreateBuffer, and the results can be drawn back with the DrawImage
 * overloads that take a context or an image.
 */
using System.Drawing;
namespace FlightSimBridge
{
    #region geometry

    /// <summary>
    /// Inherits IDisposable, so each context should be disposed once drawing with it ends.
    /// </summary>
    public interface IGraphicsContext : System.IDisposable
    {
        void SetSmoothing(SmoothingKind mode);

        void DrawArcSegment(GraphicsPen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void DrawCurve(GraphicsPen pen, GraphicsPoint[] points, float tension);

        void DrawEllipse(GraphicsPen pen, float x, float y, float width, float height);

        /// <summary>
        /// This overload gives the source region as integer x, y, width and height and also takes
        /// an opacity.
        /// </summary>
        void DrawImage(
          GraphicsImage image,
          Rectangle destination,
          int sourceX,
          int sourceY,
          int sourceWidth,
          int sourceHeight,
          ImageDrawOptions options,
          float opacity);

        /// <summary>
        /// This overload takes the source region as a float rectangle and takes no opacity.
        /// </summary>
        void DrawImage(
          GraphicsImage image,
          Rectangle destination,
          RectangleF source,
          ImageDrawOptions options);

       
        /// <summary>
        /// Draws at a position only, with no size given, unlike the scaled and sized overloads.
        /// </summary>
        void DrawImage(GraphicsImage image, float x, float y);

       

        /// <summary>
        /// The scale argument is a single factor for the image at the given position.
        /// </summary>
        void DrawImage(GraphicsImage image, float x, float y, float scale);

       /// <summary>
       /// This overload uses integer position and size, unlike the float position overloads.
       /// </summary>
       void DrawImage(GraphicsImage image, int x, int y, int width, int height);

        void DrawImage(
          GraphicsImage image,
          Rectangle destination,
          float sourceX,
          float sourceY,
          float sourceWidth,
          float sourceHeight,
          ImageDrawOptions options);

        void DrawImage(
          GraphicsImage image,
          RectangleF destination,
          RectangleF source,
          ImageDrawOptions options);

        /// <summary>
        /// FillEllipse, FillPolygon, FillPath and FillRectangle take a pen, while FillRegion,
        /// FillBrushPath, FillPie, FillClosedCurve and FillRectangleOutline take a brush.
        /// </summary>
        void FillEllipse(GraphicsPen pen, float x, float y, float width, float height);

        void FillPolygon(GraphicsPen pen, GraphicsPoint[] points);

        void FillPath(GraphicsPen pen, GraphicsPath path);

        void DrawPolygon(GraphicsPen pen, GraphicsPoint[] points);

        void FillRectangle(GraphicsPen pen, float x, float y, float width, float height);

        /// <summary>
        /// When clip is omitted it defaults to false.
        /// </summary>
        void DrawString(
          string text,
          GraphicsFont font,
          GraphicsBrush brush,
          RectangleF layout,
          TextFormat format,
          bool clip = false);

        /// <summary>
        /// The region is given as a rectangle in coordinates, not as a region object.
        /// </summary>
        void FillRegion(GraphicsBrush brush, float x, float y, float width, float height);

        void FillBrushPath(GraphicsBrush brush, GraphicsPath path);

        void FillPie(GraphicsBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void FillClosedCurve(GraphicsBrush brush, GraphicsPoint[] points);

        void FillRectangleOutline(GraphicsBrush brush, float x, float y, float width, float height);

        /// <summary>
        /// Takes a full rectangle (x, y, width, height) rather than a single point, and answers
        /// with a bool.
        /// </summary>
        bool IsVisiblePoint(float x, float y, float width, float height);

        TextSize MeasureString(
          string text,
          GraphicsFont font,
          TextFormat format);

        void BeginContainer();

        void EndContainer();

        /// <summary>
        /// Expects a BrushState obtained from SaveBrushState.
        /// </summary>
        void RestoreBrushState(BrushState state);

        void SetOpacity(float opacity);

        BrushState SaveBrushState();

        void TranslateView(float dx, float dy);

        /// <summary>
        /// The three SetClip overloads take an integer rectangle, a float rectangle or a path, each
        /// with a SetOperation.
        /// </summary>
        void SetClip(Rectangle rectangle, SetOperation operation);

        void SetClip(RectangleF rectangle, SetOperation operation);

        void SetClip(GraphicsPath path, SetOperation operation);

        void ScaleView(float scaleX, float scaleY);

        float GetTextSize(GraphicsFont font);

        RectangleF MeasureTextBounds(string text, GraphicsFont font, RectangleF layout, TextFormat format);

        /// <summary>
        /// Unlike SetClip, this takes no SetOperation argument.
        /// </summary>
        void SetClipRectangle(Rectangle rectangle);

        void ResetClip();

        void SaveState();

        void RestoreState();
        /// <summary>
        /// Turns a Bitmap into a GraphicsImage; ReleaseBuffer accepts such an image back.
        /// </summary>
        GraphicsImage CreateBuffer(System.Drawing.Bitmap bitmap);
        void ReleaseBuffer(GraphicsImage image);
        /// <summary>
        /// Copies a source rectangle of another context into a destination rectangle, with draw
        /// options and an opacity.
        /// </summary>
        void DrawImage(IGraphicsContext source, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, ImageDrawOptions options, float opacity);

        void DrawImage(IGraphicsContext source, float x, float y);

        /// <summary>
        /// Creates a further context with the given width and height.
        /// </summary>
        IGraphicsContext CreateCompatibleContext(int width, int height);

        bool IsSameContext(IGraphicsContext other);
    }
    #endregion
}
