/*
 * Declares a drawing surface that callers paint through: it takes shapes, curves, text and images,
 * and it exposes a transform and a clip that can be read and set. Fill methods and outline methods
 * take different paint parameter types, so a caller picks the matching object for each call. As an
 * IDisposable, a canvas should be disposed once drawing is done. Canvases can also be combined:
 * CreateSubCanvas yields a separate canvas, and that canvas can be painted onto another through
 * the DrawImage overloads that take an IGraphicsCanvas.
 */
using System;
using System.Drawing;

namespace DictionaryViews
{
    internal interface IGraphicsCanvas : IDisposable
    {
        /// <summary>
        /// ApplyState sets a whole state object in one call, as an alternative to the separate
        /// transform and clip setters below.
        /// </summary>
        void ApplyState(_8sL4s4Hn6daBa8l3Y7sTvcZ8Cad state);
        void DrawSegment(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void DrawCurve(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, _x2kJQGLmpVusOj01yTjJvEqa6IF[] points, float tension);
        void DrawEllipse(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, float x, float y, float width, float height);
        void DrawImage(_wost5NQFdcOIMjFQGo3hoXtERp5 image, Rectangle destination, int sourceX, int sourceY, int sourceWidth, int sourceHeight, _OY31UFp3IhqRZbp65wsAAsvpS3I unit, float opacity);
        void DrawImage(_wost5NQFdcOIMjFQGo3hoXtERp5 image, Rectangle destination, RectangleF source, _OY31UFp3IhqRZbp65wsAAsvpS3I unit);
        void DrawImage(_wost5NQFdcOIMjFQGo3hoXtERp5 image, float x, float y);
        void DrawImage(_wost5NQFdcOIMjFQGo3hoXtERp5 image, float x, float y, float scale);
        void DrawImage(_wost5NQFdcOIMjFQGo3hoXtERp5 image, int x, int y, int width, int height);
        void DrawImage(_wost5NQFdcOIMjFQGo3hoXtERp5 image, Rectangle destination, float sourceX, float sourceY, float sourceWidth, float sourceHeight, _OY31UFp3IhqRZbp65wsAAsvpS3I unit);
        void DrawImage(_wost5NQFdcOIMjFQGo3hoXtERp5 image, RectangleF destination, RectangleF source, _OY31UFp3IhqRZbp65wsAAsvpS3I unit);
        void FillEllipse(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, float x, float y, float width, float height);
        void FillPolygon(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, _x2kJQGLmpVusOj01yTjJvEqa6IF[] points);
        void FillPath(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, _kM6brHMc8249V8usgX8G9LXOLs5 path);
        void FillClosedCurve(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, _x2kJQGLmpVusOj01yTjJvEqa6IF[] points);
        void FillRectangle(_BiRCbkJ3rEFF6sALzFAqcyDEndx brush, float x, float y, float width, float height);
        /// <summary>
        /// clip is optional and defaults to false, so callers that omit it pass false.
        /// </summary>
        void DrawString(string text, _FDuZHXGBuvbXDWzk1ThguDNbUvDA font, _MolFZF7bu1FCjlFmPpDCW4GgrYi pen, RectangleF layout, _My6dOT6RIWMA5AI3w6eIgtDjBP5 format, bool clip = false);
        void DrawRectangle(_MolFZF7bu1FCjlFmPpDCW4GgrYi pen, float x, float y, float width, float height);
        void FillRegion(_MolFZF7bu1FCjlFmPpDCW4GgrYi pen, _kM6brHMc8249V8usgX8G9LXOLs5 region);
        void DrawArc(_MolFZF7bu1FCjlFmPpDCW4GgrYi pen, float x, float y, float width, float height, float startAngle, float sweepAngle);
        void DrawPolyline(_MolFZF7bu1FCjlFmPpDCW4GgrYi pen, _x2kJQGLmpVusOj01yTjJvEqa6IF[] points);
        void DrawEllipseOutline(_MolFZF7bu1FCjlFmPpDCW4GgrYi pen, float x, float y, float width, float height);
        /// <summary>
        /// Takes a rectangle as x, y, width and height and returns a bool, so a caller can test an
        /// area before drawing into it.
        /// </summary>
        bool IsVisible(float x, float y, float width, float height);
        _frEMW5XGWZ8yraHkYMWCuDYFjnG MeasureString(string text, _FDuZHXGBuvbXDWzk1ThguDNbUvDA font, _My6dOT6RIWMA5AI3w6eIgtDjBP5 format);
        /// <summary>
        /// Save and Restore take and return nothing, so any saved state stays inside the canvas;
        /// calls are paired, with Save first.
        /// </summary>
        void Save();
        void Restore();
        void SetTransform(_n2kZyNmrXebRqIcLzFwt5giU6ME matrix);
        void RotateTransform(float angle);
        _n2kZyNmrXebRqIcLzFwt5giU6ME GetTransform();
        void TranslateTransform(float dx, float dy);
        /// <summary>
        /// These overloads take an integer rectangle, a float rectangle, or the same object
        /// FillPath takes, each with a combine mode; ExcludeClip and ResetClip below remove area
        /// from the clip or clear it.
        /// </summary>
        void SetClip(Rectangle rectangle, _MAujPMEo31RhgOkA7tzr5cDLH6s mode);
        void SetClip(RectangleF rectangle, _MAujPMEo31RhgOkA7tzr5cDLH6s mode);
        void SetClip(_kM6brHMc8249V8usgX8G9LXOLs5 path, _MAujPMEo31RhgOkA7tzr5cDLH6s mode);
        void ScaleTransform(float scaleX, float scaleY);
        float GetFontHeight(_FDuZHXGBuvbXDWzk1ThguDNbUvDA font);
        RectangleF MeasureStringBounds(string text, _FDuZHXGBuvbXDWzk1ThguDNbUvDA font, RectangleF layout, _My6dOT6RIWMA5AI3w6eIgtDjBP5 format);
        void ExcludeClip(Rectangle rectangle);
        void ResetClip();
        /// <summary>
        /// BeginPage and EndPage take no arguments, so a page is bounded only by the order of the
        /// calls.
        /// </summary>
        void BeginPage();
        void EndPage();
        /// <summary>
        /// Turns a System.Drawing Bitmap into the image type that the DrawImage overloads take;
        /// ReleaseSurface takes that same type back.
        /// </summary>
        _wost5NQFdcOIMjFQGo3hoXtERp5 CreateFromBitmap(Bitmap bitmap);
        void ReleaseSurface(_wost5NQFdcOIMjFQGo3hoXtERp5 image);
        /// <summary>
        /// Copies a source rectangle of another canvas into a destination rectangle, with both
        /// given as float x, y, width and height, plus a unit and an opacity.
        /// </summary>
        void DrawImage(IGraphicsCanvas canvas, float destinationX, float destinationY, float destinationWidth, float destinationHeight, float sourceX, float sourceY, float sourceWidth, float sourceHeight, _OY31UFp3IhqRZbp65wsAAsvpS3I unit, float opacity);
        void DrawImage(IGraphicsCanvas canvas, float x, float y);
        /// <summary>
        /// Returns a new IGraphicsCanvas of the given integer size; it is disposable like this one.
        /// </summary>
        IGraphicsCanvas CreateSubCanvas(int width, int height);
        /// <summary>
        /// Compares this canvas with another, for instance before calling the canvas-drawing
        /// DrawImage overloads.
        /// </summary>
        bool IsCompatible(IGraphicsCanvas other);
    }
}
