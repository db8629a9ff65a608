/*
 * Drawing-surface contract through which callers draw shapes, text and images, set transforms,
 * clipping and opacity, and compose with other contexts of the same interface. It extends
 * IDisposable, so an implementation is released with Dispose or a using block.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing;

using System;

namespace FlightSimInterop
{
    internal interface IGraphicsContext : IDisposable
    {
        void BeginFrame(_J2HsmdBy4GRox3BQ5qnvTQlD9Rg p0);

        void DrawQuad(_ujCkje1feJfTM5blcvLIYI4NnPC p0, float p1, float p2, float p3, float p4, float p5, float p6);

        void DrawGlyphs(_ujCkje1feJfTM5blcvLIYI4NnPC p0, _EwqADCRePxFB7KWGZfdZfuOJEcq[] p1, float p2);

        void DrawRect(_ujCkje1feJfTM5blcvLIYI4NnPC p0, float p1, float p2, float p3, float p4);

        /// <summary>
        /// DrawImage has seven overloads that share the same image type as first argument and
        /// differ in destination and source as integers, floats, Rectangle or RectangleF, some with
        /// a MeasureUnit2.
        /// </summary>
        void DrawImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0, Rectangle p1, int p2, int p3, int p4, int p5, MeasureUnit2 p6, float p7);

        void DrawImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0, Rectangle p1, RectangleF p2, MeasureUnit2 p3);

        void DrawImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0, float p1, float p2);

        void DrawImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0, float p1, float p2, float p3);

        void DrawImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0, int p1, int p2, int p3, int p4);

        void DrawImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0, Rectangle p1, float p2, float p3, float p4, float p5, MeasureUnit2 p6);

        void DrawImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0, RectangleF p1, RectangleF p2, MeasureUnit2 p3);

        void FillRect(_ujCkje1feJfTM5blcvLIYI4NnPC p0, float p1, float p2, float p3, float p4);

        void FillPolygon(_ujCkje1feJfTM5blcvLIYI4NnPC p0, _EwqADCRePxFB7KWGZfdZfuOJEcq[] p1);

        void FillPath(_ujCkje1feJfTM5blcvLIYI4NnPC p0, _7vsHvGiaQEb3FJy0lxajqkrfMd p1);

        void DrawPolygon(_ujCkje1feJfTM5blcvLIYI4NnPC p0, _EwqADCRePxFB7KWGZfdZfuOJEcq[] p1);

        void DrawEllipse(_ujCkje1feJfTM5blcvLIYI4NnPC p0, float p1, float p2, float p3, float p4);

        /// <summary>
        /// The last parameter is optional, so a caller that leaves it out passes false.
        /// </summary>
        void DrawText(string p0, _oKcIEHQdhHDto87C0lvXLfs0VZf p1, _lfx1LD9pIfibzQruv5O9vIkTBvp p2, RectangleF p3, _62rQ3tlJggkndZtfIHkTL0svvhA p4, bool p5 = false);

        void FillTextArea(_lfx1LD9pIfibzQruv5O9vIkTBvp p0, float p1, float p2, float p3, float p4);

        void FillTextPath(_lfx1LD9pIfibzQruv5O9vIkTBvp p0, _7vsHvGiaQEb3FJy0lxajqkrfMd p1);

        void DrawTextBox(_lfx1LD9pIfibzQruv5O9vIkTBvp p0, float p1, float p2, float p3, float p4, float p5, float p6);

        void FillTextPolygon(_lfx1LD9pIfibzQruv5O9vIkTBvp p0, _EwqADCRePxFB7KWGZfdZfuOJEcq[] p1);

        void DrawTextFrame(_lfx1LD9pIfibzQruv5O9vIkTBvp p0, float p1, float p2, float p3, float p4);

        bool HitTest(float p0, float p1, float p2, float p3);

        _Q8H3V9OPW2S3CYhslnGn1vfsuIE MeasureText(string p0, _oKcIEHQdhHDto87C0lvXLfs0VZf p1, _62rQ3tlJggkndZtfIHkTL0svvhA p2);

        /// <summary>
        /// Save and Restore take no arguments, so any saved state stays inside the implementation;
        /// GetState and SetState below hand a state value in and out instead.
        /// </summary>
        void Save();

        void Restore();

        void SetState(_KsiMlVreVCBg1dMOzgg5dWGBpvM p0);

        void SetOpacity(float p0);

        _KsiMlVreVCBg1dMOzgg5dWGBpvM GetState();

        void Translate(float p0, float p1);

        /// <summary>
        /// SetClip has three overloads, taking an integer Rectangle, a RectangleF or another shape
        /// type, each paired with a SetOperation value.
        /// </summary>
        void SetClip(Rectangle p0, SetOperation p1);

        void SetClip(RectangleF p0, SetOperation p1);

        void SetClip(_7vsHvGiaQEb3FJy0lxajqkrfMd p0, SetOperation p1);

        void Scale(float p0, float p1);

        float GetFontHeight(_oKcIEHQdhHDto87C0lvXLfs0VZf p0);

        RectangleF MeasureTextBounds(string p0, _oKcIEHQdhHDto87C0lvXLfs0VZf p1, RectangleF p2, _62rQ3tlJggkndZtfIHkTL0svvhA p3);

        void ClearRect(Rectangle p0);

        void BeginLayer();

        void EndLayer();

        void Flush();

        /// <summary>
        /// CreateImage turns a Bitmap into the image type that the DrawImage overloads accept, and
        /// DisposeImage takes that same type back.
        /// </summary>
        _Ffu6h1CLXPi0K3wQXU9W3xZyDPd CreateImage(Bitmap p0);

        void DisposeImage(_Ffu6h1CLXPi0K3wQXU9W3xZyDPd p0);

        /// <summary>
        /// Draws a second context onto this one, passing eight floats, a MeasureUnit2 and one more
        /// float.
        /// </summary>
        void DrawImageTransformed(IGraphicsContext p0, float p1, float p2, float p3, float p4, float p5, float p6, float p7, float p8, MeasureUnit2 p9, float p10);

        void DrawContext(IGraphicsContext p0, float p1, float p2);

        /// <summary>
        /// CreateSubContext takes two integers and returns another context of this interface, which
        /// can be passed back to DrawContext or DrawImageTransformed.
        /// </summary>
        IGraphicsContext CreateSubContext(int p0, int p1);

        bool IsSameContext(IGraphicsContext p0);
    }
}
