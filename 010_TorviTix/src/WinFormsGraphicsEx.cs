/*
 * Extension methods that let code written in the shape of System.Drawing.Graphics calls run
 * against IWinFormsGraphics. Point, Rectangle and RectangleF arguments are split into the separate
 * x, y, width and height numbers the interface takes. RemoteBitmap arguments are turned into a
 * handle with GetRemoteHandle(g) on every DrawImage call, so the handle is fetched for the context
 * being drawn on. DrawString, MeasureString and SetClip overloads supply
 * RemoteStringFormat.Default or RemoteCombineMode.Replace when the caller gives none. The class
 * also converts between a GDI+ Matrix and a Matrix3x2, and degrees to radians.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Numerics;

namespace TorviTix
{
    public static class WinFormsGraphicsEx
    {
        /// <summary>
        /// π/180, worked out in double and then stored as float.
        /// </summary>
        private const float degCoef = (float)(Math.PI / 180.0);

        /// <summary>
        /// Multiplies by degCoef; for example 90 × 0.0174533 ≈ 1.5708.
        /// </summary>
        public static float ToRadians(this float degrees)
        {
            return degrees * degCoef;
        }

        public static Matrix3x2 ToMatrix3x2(this Matrix m)
        {
            // Elements gives the six affine values in the order m11, m12, m21, m22, dx, dy;
            // reading it once yields one array for all six reads.
            var e = m.Elements;
            // The translation dx, dy goes into M31, M32, the third row Matrix3x2 uses for
            // translation.
            return new Matrix3x2(e[0], e[1], e[2], e[3], e[4], e[5]);
        }

        public static Matrix ToMatrix(this Matrix3x2 m)
        {
            // Reverse of ToMatrix3x2; the same six values go back in the same order, so a round
            // trip keeps them.
            return new Matrix(m.M11, m.M12, m.M21, m.M22, m.M31, m.M32);
        }

        public static void DrawEllipse(this IWinFormsGraphics g, RemotePen pen, RectangleF rect)
        {
            g.DrawEllipse(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void DrawArc(this IWinFormsGraphics g, RemotePen pen, RectangleF rect, float startAngle, float sweepAngle)
        {
            g.DrawArc(pen, rect.X, rect.Y, rect.Width, rect.Height, startAngle, sweepAngle);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, Point point)
        {
            // The float casts pick the position-only overload below rather than any int-based one.
            DrawImage(g, image, (float)point.X, (float)point.Y);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, Rectangle rect)
        {
            // Forwards to the four-int overload, passing the rectangle's size as the target width
            // and height.
            DrawImage(g, image, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void DrawImageUnscaled(this IWinFormsGraphics g, RemoteBitmap image, Rectangle rect)
        {
            // Uses only rect.X and rect.Y; the rectangle's Width and Height are ignored.
            DrawImage(g, image, (float)rect.X, (float)rect.Y);
        }

        public static void DrawImageUnscaled(this IWinFormsGraphics g, RemoteBitmap image, int x, int y)
        {
            DrawImage(g, image, (float)x, (float)y);
        }

        public static void DrawImageUnscaled(this IWinFormsGraphics g, RemoteBitmap image, float x, float y)
        {
            DrawImage(g, image, x, y);
        }

        public static void DrawImageUnscaled(this IWinFormsGraphics g, IWinFormsGraphics image, int x, int y)
        {
            // Calls the interface's context-to-context overload directly, with no bitmap handle
            // involved.
            g.DrawImage(image, (float)x, (float)y);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, RemoteGraphicsUnit srcUnit, float brightness)
        {
            // Every RemoteBitmap overload here follows this pattern: get a handle for g, then call
            // the matching interface overload with the other arguments unchanged.
            g.DrawImage(image.GetRemoteHandle(g), destRect, srcX, srcY, srcWidth, srcHeight, srcUnit, brightness);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, Rectangle destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit)
        {
            g.DrawImage(image.GetRemoteHandle(g), destRect, srcRect, srcUnit);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, float x, float y)
        {
            g.DrawImage(image.GetRemoteHandle(g), x, y);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, int x, int y, int width, int height)
        {
            g.DrawImage(image.GetRemoteHandle(g), x, y, width, height);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, RemoteGraphicsUnit srcUnit)
        {
            g.DrawImage(image.GetRemoteHandle(g), destRect, srcX, srcY, srcWidth, srcHeight, srcUnit);
        }

        public static void DrawImage(this IWinFormsGraphics g, RemoteBitmap image, RectangleF destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit)
        {
            g.DrawImage(image.GetRemoteHandle(g), destRect, srcRect, srcUnit);
        }

        public static void DrawLine(this IWinFormsGraphics g, RemotePen pen, Point pt1, Point pt2)
        {
            // The Point coordinates are ints and widen to the interface's float parameters.
            g.DrawLine(pen, pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        public static void DrawRectangle(this IWinFormsGraphics g, RemotePen pen, Rectangle rect)
        {
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void DrawRectangle(this IWinFormsGraphics g, RemotePen pen, RectangleF rect)
        {
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void DrawString(this IWinFormsGraphics g, string s, RemoteFont font, RemoteSolidBrush brush, float x, float y, bool outline = false)
        {
            // An empty RectangleF at (x, y) carries only the text origin into the rectangle-based
            // interface call.
            g.DrawString(s, font, brush, new RectangleF(x, y, 0, 0), RemoteStringFormat.Default, outline);
        }

        public static void DrawString(this IWinFormsGraphics g, string s, RemoteFont font, RemoteSolidBrush brush, RectangleF layoutRectangle, bool outline = false)
        {
            // The RemoteSolidBrush is passed where the interface expects a RemoteBrush.
            g.DrawString(s, font, brush, layoutRectangle, RemoteStringFormat.Default, outline);
        }

        public static void DrawString(this IWinFormsGraphics g, string s, RemoteFont font, RemoteSolidBrush brush, float x, float y, RemoteStringFormat format, bool outline = false)
        {
            g.DrawString(s, font, brush, new RectangleF(x, y, 0, 0), format, outline);
        }

        public static void FillEllipse(this IWinFormsGraphics g, RemoteSolidBrush brush, Rectangle rect)
        {
            g.FillEllipse(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void FillEllipse(this IWinFormsGraphics g, RemoteSolidBrush brush, RectangleF rect)
        {
            g.FillEllipse(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void FillPie(this IWinFormsGraphics g, RemoteSolidBrush brush, Rectangle rect, int startAngle, int sweepAngle)
        {
            // The int angles widen to the float startAngle and sweepAngle parameters.
            g.FillPie(brush, rect.X, rect.Y, rect.Width, rect.Height, startAngle, sweepAngle);
        }

        public static void FillRectangle(this IWinFormsGraphics g, RemoteSolidBrush brush, Rectangle rect)
        {
            g.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static void FillRectangle(this IWinFormsGraphics g, RemoteSolidBrush brush, RectangleF rect)
        {
            g.FillRectangle(brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public static RemoteSize MeasureString(this IWinFormsGraphics g, string text, RemoteFont font)
        {
            // Gives the two-argument Graphics-style call by filling in RemoteStringFormat.Default.
            return g.MeasureString(text, font, RemoteStringFormat.Default);
        }

        public static void SetClip(this IWinFormsGraphics g, RemoteGraphicsPath path)
        {
            // These SetClip overloads default to RemoteCombineMode.Replace, the first member of
            // that enum.
            g.SetClip(path, RemoteCombineMode.Replace);
        }

        public static void SetClip(this IWinFormsGraphics g, Rectangle rect)
        {
            g.SetClip(rect, RemoteCombineMode.Replace);
        }

        public static void SetClip(this IWinFormsGraphics g, RectangleF rect)
        {
            g.SetClip(rect, RemoteCombineMode.Replace);
        }
    }
}
