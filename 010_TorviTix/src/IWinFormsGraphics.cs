/*
 * Declares the drawing contract that painting code targets in place of a concrete
 * System.Drawing.Graphics, plus the value enums that describe brushes, line caps, path-building
 * steps, clip combining, dashes, font styles, text layout, texture wrapping and a catalogue of
 * display operation kinds. A type implementing IRemotePaint is handed an IWinFormsGraphics and
 * issues its calls on it. Bitmaps travel as RemoteBitmapHandle values: PrepareBitmap turns a
 * Bitmap into a handle, and DisposeBitmap takes one back. GetBitmapRT yields a second context of
 * the given pixel size, whose contents go back onto another context through the DrawImage
 * overloads that take an IWinFormsGraphics.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Numerics;

namespace TorviTix
{
    /// <summary>
    /// None is 0, so default(BrushType) reads as "no brush".
    /// </summary>
    public enum BrushType { None = 0, Solid, Hatch, Texture }

    public enum CustomLineCapType { None, Path, AdjustableArrow }

    public enum PathOperation
    {
        /// <summary>
        /// None = 0 makes an unset PathOperation mean no step; the other names mirror
        /// GraphicsPath's Add*, CloseFigure, StartFigure and Transform calls.
        /// </summary>
        None = 0, AddArc, AddCurve, AddEllipse, AddLine, AddLines, AddPath, AddPie, AddPolygon, AddRectangle, CloseFigure, StartFigure, Transform
    }

    /// <summary>
    /// Members follow the order of System.Drawing.Drawing2D.CombineMode (Replace = 0 … Complement =
    /// 5), so a plain integer cast maps one to the other.
    /// </summary>
    public enum RemoteCombineMode { Replace, Intersect, Union, Xor, Exclude, Complement }

    /// <summary>
    /// Same order as DashStyle, Solid = 0 through Custom = 5, so values convert by cast.
    /// </summary>
    public enum RemoteDashStyle { Solid, Dash, Dot, DashDot, DashDotDot, Custom }

    /// <summary>
    /// Bit flags with the same values as FontStyle; styles combine with |, e.g. Bold | Underline =
    /// 1 | 4 = 5.
    /// </summary>
    [Flags]
    public enum RemoteFontStyle { Regular = 0, Bold = 1, Italic = 2, Underline = 4, Strikeout = 8 }

    /// <summary>
    /// Near = 0, Center = 1, Far = 2, as in StringAlignment.
    /// </summary>
    public enum RemoteStringAlignment { Near, Center, Far }

    /// <summary>
    /// Same order as StringTrimming, None = 0 through EllipsisPath = 5.
    /// </summary>
    public enum RemoteStringTrimming { None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    /// <summary>
    /// Same order as WrapMode, Tile = 0 through Clamp = 4.
    /// </summary>
    public enum RemoteWrapMode { Tile, TileFlipX, TileFlipY, TileFlipXY, Clamp }

    public enum SetClipType { None = 0, Rectangle, Path }

    /// <summary>
    /// Names correspond to the draw, fill, state and transform calls of IWinFormsGraphics, plus the
    /// control brackets and the quality-property setters; None = 0 marks an unset value.
    /// </summary>
    public enum DisplayOperationType
    {
        None = 0, BeginControl, EndControl, Clear, DrawArc, DrawEllipse, DrawImage, DrawLine, DrawLines,
        DrawPath, DrawRectangle, DrawString, FillEllipse, FillPath, FillPie, FillPolygon, FillRectangle,
        ResetClip, ResetTransform, Restore, RotateTransform, Save, ScaleTransform, SetClip, TranslateTransform,
        SetTextRenderingHint, SetSmoothingMode, SetPixelOffsetMode, SetInterpolationMode, SetCompositingQuality, SetCompositingMode
    }

    public interface IRemotePaint
    {
        void RemotePaint(IWinFormsGraphics graphics);
    }

    // Implementation of the System.Drawing.Graphics class (some methods or parameters might not be supported in derived classes)
    public interface IWinFormsGraphics : IDisposable
    {
        /// <summary>
        /// Width in pixels if the region was a bitmap
        /// </summary>
        int Width { get; }

        /// <summary>
        /// Height in pixels if the region was a bitmap
        /// </summary>
        int Height { get; }

        /// <summary>
        /// Settable like the other rendering properties below, which use the
        /// System.Drawing.Drawing2D enums directly rather than Remote* copies.
        /// </summary>
        Rectangle ClipRectangle { get; set; }
        CompositingMode CompositingMode { get; set; }
        CompositingQuality CompositingQuality { get; set; }
        InterpolationMode InterpolationMode { get; set; }
        PixelOffsetMode PixelOffsetMode { get; set; }
        SmoothingMode SmoothingMode { get; set; }
        /// <summary>
        /// Held as a System.Numerics Matrix3x2 rather than a GDI+ Matrix; WinFormsGraphicsEx
        /// converts between the two forms.
        /// </summary>
        Matrix3x2 Transform { get; set; }

        void Clear(RemoteColor color);

        void DrawArc(RemotePen pen, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void DrawCurve(RemotePen pen, RemotePoint[] points, float tension);

        void DrawEllipse(RemotePen pen, float x, float y, float width, float height);

        void DrawImage(RemoteBitmapHandle image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, RemoteGraphicsUnit srcUnit, float brightness);

        void DrawImage(RemoteBitmapHandle image, Rectangle destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit);

        void DrawImage(RemoteBitmapHandle image, float x, float y);

        void DrawImage(RemoteBitmapHandle image, float x, float y, float brightness);

        void DrawImage(RemoteBitmapHandle image, int x, int y, int width, int height);

        void DrawImage(RemoteBitmapHandle image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, RemoteGraphicsUnit srcUnit);

        void DrawImage(RemoteBitmapHandle image, RectangleF destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit);

        void DrawLine(RemotePen pen, float x1, float y1, float x2, float y2);

        void DrawLines(RemotePen pen, RemotePoint[] points);

        void DrawPath(RemotePen pen, RemoteGraphicsPath path);

        void DrawPolygon(RemotePen pen, RemotePoint[] points);

        void DrawRectangle(RemotePen pen, float x, float y, float width, float height);

        /// <summary>
        /// outline defaults to false, so callers that omit it get plain text.
        /// </summary>
        void DrawString(string s, RemoteFont font, RemoteBrush brush, RectangleF layoutRectangle, RemoteStringFormat format, bool outline = false);

        void FillEllipse(RemoteBrush brush, float x, float y, float width, float height);

        void FillPath(RemoteBrush brush, RemoteGraphicsPath path);

        void FillPie(RemoteBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

        void FillPolygon(RemoteBrush brush, RemotePoint[] points);

        void FillRectangle(RemoteBrush brush, float x, float y, float width, float height);

        bool IsVisible(float x, float y, float width, float height);

        /// <summary>
        /// Returns the package's own RemoteSize type, not System.Drawing's SizeF.
        /// </summary>
        RemoteSize MeasureString(string text, RemoteFont font, RemoteStringFormat format);

        void ResetClip();

        void ResetTransform();

        /// <summary>
        /// Takes the RemoteGraphicsState value that Save returns.
        /// </summary>
        void Restore(RemoteGraphicsState gstate);

        void RotateTransform(float angle);

        RemoteGraphicsState Save();

        void ScaleTransform(float sx, float sy);

        void SetClip(Rectangle rect, RemoteCombineMode combineMode);

        void SetClip(RectangleF rect, RemoteCombineMode combineMode);

        void SetClip(RemoteGraphicsPath path, RemoteCombineMode combineMode);

        void TranslateTransform(float dx, float dy);

        float GetFontHeight(RemoteFont font);

        /// <summary>
        /// Returns a single RectangleF, unlike the Graphics method of the same name, which returns
        /// an array of regions.
        /// </summary>
        RectangleF MeasureCharacterRanges(string text, RemoteFont font, RectangleF layoutRect, RemoteStringFormat stringFormat);

        /// <summary>
        /// Bracket calls: BeginControl takes the control's bounds, EndControl none; BeginDraw and
        /// EndDraw pair the same way.
        /// </summary>
        void BeginControl(Rectangle bounds);
        void EndControl();
        void BeginDraw();
        void EndDraw();

        RemoteBitmapHandle PrepareBitmap(Bitmap image);
        void DisposeBitmap(RemoteBitmapHandle handle);

        /// <summary>
        /// Draw other graphics to this graphics context
        /// </summary>
        void DrawImage(IWinFormsGraphics image, float dstX, float dstY, float dstWidth, float dstHeight, float srcX, float srcY, float srcWidth, float srcHeight, RemoteGraphicsUnit srcUnit, float brightness);

        /// <summary>
        /// Position-only form of the context-to-context draw above.
        /// </summary>
        void DrawImage(IWinFormsGraphics image, float x, float y);

        /// <summary>
        /// Create a new graphics region of the same implementation
        /// </summary>
        IWinFormsGraphics GetBitmapRT(int width, int height);

        /// <summary>
        /// Takes another context and answers with a bool.
        /// </summary>
        bool IsCompatible(IWinFormsGraphics graphics);
    }
}
