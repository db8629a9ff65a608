/*
 * Implements ICanvas over a System.Drawing Graphics, which is either a surface passed in directly,
 * the Graphics from a PaintEventArgs, or a Graphics created over a new Bitmap. Simple state is
 * read or written directly on the wrapped Graphics: compositing, interpolation, pixel offset,
 * smoothing, rotation, and clip or transform resets. Drawing, filling, measuring, clipping,
 * translating, scaling and image loading work differently: each fetches an object from
 * Module1.Invoke.Invoke by an integer key, casts it to the nested delegate type whose parameters
 * are the canvas followed by the method's own, and invokes it. Save and Restore go through a
 * per-instance GraphicsStateStack bound to the same Graphics. Static ResourceCache subclasses turn
 * Pen2, BrushRef, FontRef, PathRef and Mesh values into GDI objects, and loaded images live in a
 * static id-keyed dictionary, so every canvas shares them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Dispatch
{
    internal partial class GdiCanvas : IDisposable, ICanvas
    {
        /// <summary>
        /// The Graphics that every direct getter and setter reads or writes; because it is
        /// readonly, a canvas never switches surfaces after construction.
        /// </summary>
        private readonly Graphics graphics;

        /// <summary>
        /// Created in the surface constructor with the same Graphics; Save and Restore forward to
        /// it, so saved states belong to this canvas's Graphics.
        /// </summary>
        private GraphicsStateStack stateStack;

        /// <summary>
        /// Static, so one value is shared by every canvas rather than kept per instance.
        /// </summary>
        private static DateTime lastUpdate;

        /// <summary>
        /// Assigned only by the private Bitmap constructor; it stays null for canvases built from a
        /// Graphics or a PaintEventArgs.
        /// </summary>
        private Bitmap bitmap;

        private GraphicsState savedState;

        /// <summary>
        /// Readonly and assigned only in the Bitmap constructor from the bitmap's size, so it stays
        /// 0 for canvases that wrap an existing surface; GetWidth returns it unchanged.
        /// </summary>
        private readonly int width;

        /// <summary>
        /// Follows the same rule as width: it holds the bitmap's height for CreateCanvas results
        /// and 0 otherwise.
        /// </summary>
        private readonly int height;

        /// <summary>
        /// A plain stored rectangle that GetClipBounds returns and SetClipBounds replaces; writing
        /// it does not change the clip of the wrapped Graphics.
        /// </summary>
        private Rectangle clipBounds;

        /// <summary>
        /// Works on already resolved GDI objects (Font, Brush, StringFormat) rather than the
        /// FontRef, BrushRef and Mesh values that DrawString accepts; the delegate for its key
        /// receives this canvas first, then the arguments in order.
        /// </summary>
        private void DrawStringCore(string text, Font font, Brush brush, RectangleF layout, StringFormat format, bool flag)
        {
            // The catch rethrows with a bare throw, which keeps the original stack trace, so
            // callers see exactly the exception the handler raised; every dispatching method in
            // this class uses the same pattern.
            try
            {
                ((DrawStringCoreHandler)Module1.Invoke.Invoke(4039)).Invoke(this, text, font, brush, layout, format, flag);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns whatever int the handler computes for the resolved Font; like DrawStringCore, it
        /// takes a GDI Font rather than a FontRef.
        /// </summary>
        private int GetFontHeight(Font font)
        {
            try
            {
                return ((FontHeightHandler)Module1.Invoke.Invoke(4040)).Invoke(this, font);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pen factory behind the shared static penCache; the override hands each Pen2 to BuildPen,
        /// and the caching behaviour itself comes from ResourceCache.
        /// </summary>
        private class PenCache : ResourceCache<Pen, Pen2>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override Pen CreatePen(Pen2 pen)
            {
                // The result is returned as is, with no null check between the handler and the
                // cache.
                return BuildPen(pen);
            }

            /// <summary>
            /// Static, so the handler receives only the Pen2 and never the cache instance.
            /// </summary>
            private static Pen BuildPen(Pen2 pen)
            {
                try
                {
                    return ((PenFactory)Module1.Invoke.Invoke(4063)).Invoke(pen);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Turns a PathRef into a GDI GraphicsPath through its own key; it is separate from
            /// PathCache.BuildPath, which has a different key and also receives a cache instance.
            /// </summary>
            private static GraphicsPath BuildPath(PathRef path)
            {
                try
                {
                    return ((PathFactory)Module1.Invoke.Invoke(4064)).Invoke(path);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Returns the CustomLineCap that the handler for its key produces from the given
            /// LineCapRef.
            /// </summary>
            private static CustomLineCap BuildLineCap(LineCapRef lineCap)
            {
                try
                {
                    return ((LineCapFactory)Module1.Invoke.Invoke(4065)).Invoke(lineCap);
                }
                catch
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PenCache()
            {
            }

            /// <summary>
            /// These delegate types fix the signatures that the fetched objects are cast to; if an
            /// object stored under one of these keys has another type, the cast throws
            /// InvalidCastException.
            /// </summary>
            private delegate Pen PenFactory(Pen2 pen);

            private delegate GraphicsPath PathFactory(PathRef path);

            private delegate CustomLineCap LineCapFactory(LineCapRef lineCap);
        }

        /// <summary>
        /// Brush factory behind the static brushCache; each BrushRef is turned into a
        /// System.Drawing.Brush by BuildBrush.
        /// </summary>
        private class BrushCache : ResourceCache<Brush, BrushRef>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override Brush CreateBrush(BrushRef brush)
            {
                return BuildBrush(brush);
            }

            private static Brush BuildBrush(BrushRef brush)
            {
                try
                {
                    return ((BrushFactory)Module1.Invoke.Invoke(4066)).Invoke(brush);
                }
                catch
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public BrushCache()
            {
            }

            private delegate Brush BrushFactory(BrushRef brush);
        }

        /// <summary>
        /// Public, unlike the pen and brush caches, and exposed through the static Fonts field, so
        /// code outside GdiCanvas can also resolve FontRef values to GDI Fonts.
        /// </summary>
        public class FontCache : ResourceCache<Font, FontRef>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override Font CreateFont(FontRef font)
            {
                return BuildFont(font);
            }

            private static Font BuildFont(FontRef font)
            {
                try
                {
                    return ((FontFactory)Module1.Invoke.Invoke(4067)).Invoke(font);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Passes the byte array straight to the handler; no length or null check happens at
            /// this level.
            /// </summary>
            private static FontFamily LoadFamilyFromBytes(byte[] data)
            {
                try
                {
                    return ((FontFamilyFactory)Module1.Invoke.Invoke(4068)).Invoke(data);
                }
                catch
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public FontCache()
            {
            }

            /// <summary>
            /// Static and concurrent, so FontFamily objects keyed by string are shared across all
            /// FontCache instances, and several threads can add to it at the same time.
            /// </summary>
            private static readonly ConcurrentDictionary<string, FontFamily> familyCache = new ConcurrentDictionary<string, FontFamily>();

            /// <summary>
            /// Carries the FontRef that a family lookup belongs to; LoadFamily passes this context
            /// and the family name to its handler, so the handler sees whatever fontRef holds at
            /// call time.
            /// </summary>
            private sealed class FontLoadContext
            {
                [MethodImpl(MethodImplOptions.NoInlining)]
                public FontLoadContext()
                {
                }

                /// <summary>
                /// A public mutable field that stays null until something assigns it.
                /// </summary>
                public FontRef fontRef;

                internal FontFamily LoadFamily(string familyName)
                {
                    try
                    {
                        return ((FamilyLoader)Module1.Invoke.Invoke(4069)).Invoke(this, familyName);
                    }
                    catch
                    {
                        throw;
                    }
                }

                private delegate FontFamily FamilyLoader(FontLoadContext context, string familyName);
            }

            private delegate Font FontFactory(FontRef font);

            private delegate FontFamily FontFamilyFactory(byte[] data);
        }

        /// <summary>
        /// Public and exposed as the static Paths field; unlike the other caches, its BuildPath is
        /// an instance method, so its handler receives the cache as well as the PathRef.
        /// </summary>
        public class PathCache : ResourceCache<GraphicsPath, PathRef>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override GraphicsPath CreatePath(PathRef path)
            {
                return BuildPath(path);
            }

            /// <summary>
            /// Callable directly as well as through CreatePath; both routes reach the same handler
            /// with this cache as the first argument.
            /// </summary>
            public GraphicsPath BuildPath(PathRef path)
            {
                try
                {
                    return ((PathBuilder)Module1.Invoke.Invoke(4070)).Invoke(this, path);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Adds one PathAddMode segment to a GraphicsPath the caller supplies; it returns
            /// nothing, so its only effect is on target.
            /// </summary>
            private void AddSegment(GraphicsPath target, PathAddMode segment)
            {
                try
                {
                    ((PathSegmentAdder)Module1.Invoke.Invoke(4071)).Invoke(this, target, segment);
                }
                catch
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PathCache()
            {
            }

            /// <summary>
            /// A serializable singleton: Instance is created once when the type initializes, and
            /// the three converter methods each dispatch with that instance and one PointF2.
            /// </summary>
            [Serializable]
            private sealed class PathPointConverters
            {
                public static readonly PathPointConverters Instance = new PathPointConverters();

                [MethodImpl(MethodImplOptions.NoInlining)]
                public PathPointConverters()
                {
                }

                internal PointF ConvertFirst(PointF2 point)
                {
                    try
                    {
                        return ((FirstPointHandler)Module1.Invoke.Invoke(4072)).Invoke(this, point);
                    }
                    catch
                    {
                        throw;
                    }
                }

                internal PointF ConvertSecond(PointF2 point)
                {
                    try
                    {
                        return ((SecondPointHandler)Module1.Invoke.Invoke(4073)).Invoke(this, point);
                    }
                    catch
                    {
                        throw;
                    }
                }

                internal PointF ConvertThird(PointF2 point)
                {
                    try
                    {
                        return ((ThirdPointHandler)Module1.Invoke.Invoke(4074)).Invoke(this, point);
                    }
                    catch
                    {
                        throw;
                    }
                }

                /// <summary>
                /// Static Func slots that map PointF2 to PointF; they are null until assigned, so
                /// invoking one before then throws NullReferenceException.
                /// </summary>
                public static Func<PointF2, PointF> FirstConverter;

                public static Func<PointF2, PointF> SecondConverter;

                public static Func<PointF2, PointF> ThirdConverter;

                private delegate PointF FirstPointHandler(PathPointConverters converters, PointF2 point);
                private delegate PointF SecondPointHandler(PathPointConverters converters, PointF2 point);
                private delegate PointF ThirdPointHandler(PathPointConverters converters, PointF2 point);
            }

            private delegate GraphicsPath PathBuilder(PathCache cache, PathRef path);

            private delegate void PathSegmentAdder(PathCache cache, GraphicsPath target, PathAddMode segment);
        }

        /// <summary>
        /// Keyed on Mesh, matching the Mesh parameter that DrawString, MeasureString and
        /// MeasureStringBounds take for their format.
        /// </summary>
        private class StringFormatCache : ResourceCache<StringFormat, Mesh>
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected override StringFormat CreateStringFormat(Mesh format)
            {
                return BuildStringFormat(format);
            }

            private static StringFormat BuildStringFormat(Mesh format)
            {
                try
                {
                    return ((StringFormatFactory)Module1.Invoke.Invoke(4075)).Invoke(format);
                }
                catch
                {
                    throw;
                }
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            public StringFormatCache()
            {
            }

            private delegate StringFormat StringFormatFactory(Mesh format);
        }

        /// <summary>
        /// A per-canvas helper bound to one Graphics at construction; Save returns a
        /// SavedGraphicsState and Restore takes one back, both through handlers that receive the
        /// stack itself.
        /// </summary>
        private class GraphicsStateStack
        {
            /// <summary>
            /// An int that starts at 0; together with states, it is the data the Save and Restore
            /// handlers can work with.
            /// </summary>
            private int nextId;

            private readonly Graphics graphics;

            /// <summary>
            /// Maps int ids to GraphicsState objects; Dictionary is not synchronized, so concurrent
            /// Save or Restore calls on one canvas are not supported.
            /// </summary>
            private Dictionary<int, GraphicsState> states = new Dictionary<int, GraphicsState>();

            public GraphicsStateStack(Graphics target)
            {
                graphics = target;
            }

            /// <summary>
            /// Returns whatever SavedGraphicsState the handler builds for this stack; the canvas's
            /// public Save passes it back unchanged.
            /// </summary>
            public SavedGraphicsState Save()
            {
                try
                {
                    return ((SaveHandler)Module1.Invoke.Invoke(4076)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }

            /// <summary>
            /// Takes a state that Save produced; the handler decides how the state maps back onto
            /// the Graphics.
            /// </summary>
            public void Restore(SavedGraphicsState state)
            {
                try
                {
                    ((RestoreHandler)Module1.Invoke.Invoke(4077)).Invoke(this, state);
                }
                catch
                {
                    throw;
                }
            }

            private delegate SavedGraphicsState SaveHandler(GraphicsStateStack stack);
            private delegate void RestoreHandler(GraphicsStateStack stack, SavedGraphicsState state);
        }

        /// <summary>
        /// Same shape as PathPointConverters, but with four converter slots and four handler
        /// methods instead of three.
        /// </summary>
        [Serializable]
        private sealed class PointConverters
        {
            public static readonly PointConverters Instance = new PointConverters();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public PointConverters()
            {
            }

            /// <summary>
            /// Like the path converters, these static Func fields are null until assigned.
            /// </summary>
            public static Func<PointF2, PointF> FirstConverter;

            public static Func<PointF2, PointF> SecondConverter;

            public static Func<PointF2, PointF> ThirdConverter;

            public static Func<PointF2, PointF> FourthConverter;

            /// <summary>
            /// Each of the four methods passes the singleton and one PointF2 to its own key and
            /// returns the PointF it gets back.
            /// </summary>
            internal PointF ToPointOne(PointF2 point)
            {
                try
                {
                    return ((PointOneHandler)Module1.Invoke.Invoke(4078)).Invoke(this, point);
                }
                catch
                {
                    throw;
                }
            }

            internal PointF ToPointTwo(PointF2 point)
            {
                try
                {
                    return ((PointTwoHandler)Module1.Invoke.Invoke(4079)).Invoke(this, point);
                }
                catch
                {
                    throw;
                }
            }

            internal PointF ToPointThree(PointF2 point)
            {
                try
                {
                    return ((PointThreeHandler)Module1.Invoke.Invoke(4080)).Invoke(this, point);
                }
                catch
                {
                    throw;
                }
            }

            internal PointF ToPointFour(PointF2 point)
            {
                try
                {
                    return ((PointFourHandler)Module1.Invoke.Invoke(4081)).Invoke(this, point);
                }
                catch
                {
                    throw;
                }
            }

            private delegate PointF PointOneHandler(PointConverters converters, PointF2 point);
            private delegate PointF PointTwoHandler(PointConverters converters, PointF2 point);
            private delegate PointF PointThreeHandler(PointConverters converters, PointF2 point);
            private delegate PointF PointFourHandler(PointConverters converters, PointF2 point);
        }

        /// <summary>
        /// The delegate types below mirror the GdiCanvas methods: each takes the canvas first
        /// (except InitializeHandler, which is static) and then the method's parameters in order.
        /// Changing a method's signature means changing its delegate as well.
        /// </summary>
        private delegate void InitializeHandler();

        private delegate void PresentHandler(GdiCanvas canvas);

        private delegate ImageHandle LoadImageHandler(GdiCanvas canvas, Bitmap image);

        private delegate void ReleaseImageHandler(GdiCanvas canvas, ImageHandle image);

        /// <summary>
        /// The source is an ICanvas, so one canvas can be drawn into another with scaling, a source
        /// rectangle, attributes and opacity.
        /// </summary>
        private delegate void DrawCanvasTransformedHandler(GdiCanvas canvas, ICanvas source, float x, float y, float width, float height, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes, float opacity);

        private delegate void DrawCanvasAtHandler(GdiCanvas canvas, ICanvas source, float x, float y);

        private delegate Bitmap CanvasBitmapHandler(GdiCanvas canvas, ICanvas source);

        private delegate void DisposeHandler(GdiCanvas canvas);

        private delegate void SetTransformHandler(GdiCanvas canvas, Matrix3x2 transform);

        private delegate void ApplyClipHandler(GdiCanvas canvas, ClipRegionRef clip);

        private delegate void DrawArcHandler(GdiCanvas canvas, Pen2 pen, float x, float y, float width, float height, float startAngle, float sweepAngle);

        private delegate void DrawCurveHandler(GdiCanvas canvas, Pen2 pen, PointF2[] points, float tension);

        private delegate void DrawEllipseHandler(GdiCanvas canvas, Pen2 pen, float x, float y, float width, float height);

        private delegate void DrawImageScaledHandler(GdiCanvas canvas, ImageHandle image, Rectangle destination, int srcX, int srcY, int srcWidth, int srcHeight, ImageAttributesRef attributes, float opacity);

        private delegate ImageAttributes ImageAttributesFactory(GdiCanvas canvas, float opacity);

        private delegate void DrawImageToRectHandler(GdiCanvas canvas, ImageHandle image, Rectangle destination, RectangleF source, ImageAttributesRef attributes);

        private delegate void DrawImageAtHandler(GdiCanvas canvas, ImageHandle image, float x, float y);

        private delegate void DrawImageIntRectHandler(GdiCanvas canvas, ImageHandle image, int x, int y, int width, int height);

        private delegate void DrawImageSourceHandler(GdiCanvas canvas, ImageHandle image, Rectangle destination, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes);

        private delegate void DrawImageRectFHandler(GdiCanvas canvas, ImageHandle image, RectangleF destination, RectangleF source, ImageAttributesRef attributes);

        private delegate void DrawRectangleHandler(GdiCanvas canvas, Pen2 pen, float x, float y, float width, float height);

        private delegate void DrawLinesHandler(GdiCanvas canvas, Pen2 pen, PointF2[] points);

        private delegate void DrawPathHandler(GdiCanvas canvas, Pen2 pen, PathRef path);

        private delegate void DrawPolygonHandler(GdiCanvas canvas, Pen2 pen, PointF2[] points);

        private delegate void DrawPieHandler(GdiCanvas canvas, Pen2 pen, float x, float y, float width, float height);

        /// <summary>
        /// The Ref and Mesh form of string drawing; DrawStringCoreHandler below is its counterpart
        /// that takes resolved GDI objects.
        /// </summary>
        private delegate void DrawStringHandler(GdiCanvas canvas, string text, FontRef font, BrushRef brush, RectangleF layout, Mesh format,
            bool flag);

        private delegate void DrawStringCoreHandler(GdiCanvas canvas, string text, Font font, Brush brush, RectangleF layout, StringFormat format, bool flag);

        private delegate int FontHeightHandler(GdiCanvas canvas, Font font);

        private delegate void FillEllipseHandler(GdiCanvas canvas, BrushRef brush, float x, float y, float width, float height);

        private delegate void FillPathHandler(GdiCanvas canvas, BrushRef brush, PathRef path);

        private delegate bool IsVisibleHandler(GdiCanvas canvas, float x, float y, float width, float height);

        private delegate TextSize MeasureStringHandler(GdiCanvas canvas, string text, FontRef font, Mesh format);

        private delegate void TranslateHandler(GdiCanvas canvas, float dx, float dy);

        private delegate void ClipRectHandler(GdiCanvas canvas, Rectangle rect, PaintStyle mode);

        private delegate void ClipRectFHandler(GdiCanvas canvas, RectangleF rect, PaintStyle mode);

        private delegate void ClipPathHandler(GdiCanvas canvas, PathRef path, PaintStyle mode);

        private delegate void ScaleHandler(GdiCanvas canvas, float sx, float sy);

        private delegate float LineSpacingHandler(GdiCanvas canvas, FontRef font);

        private delegate RectangleF MeasureBoundsHandler(GdiCanvas canvas, string text, FontRef font, RectangleF layout, Mesh format);

        private delegate void FlushHandler(GdiCanvas canvas);

        private delegate void FillPieHandler(GdiCanvas canvas, BrushRef brush, float x, float y, float width, float height, float startAngle, float sweepAngle);

        private delegate void FillPolygonHandler(GdiCanvas canvas, BrushRef brush, PointF2[] points);

        private delegate void FillRectangleHandler(GdiCanvas canvas, BrushRef brush, float x, float y, float width, float height);

        /// <summary>
        /// A static entry point with no arguments; it touches no instance, so whatever it sets up
        /// is shared rather than tied to one canvas.
        /// </summary>
        public static void Initialize()
        {
            try
            {
                ((InitializeHandler)Module1.Invoke.Invoke(4020)).Invoke();
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// A static switch backed by cacheEnabled, which starts true; changing it affects every
        /// canvas at once.
        /// </summary>
        public static bool CacheEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return cacheEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                cacheEnabled = value;
            }
        }

        /// <summary>
        /// Turns on anti-aliasing for shapes and text on the passed surface itself before storing
        /// it, so later drawing on that same Graphics is anti-aliased, even outside this canvas.
        /// </summary>
        public GdiCanvas(Graphics surface)
        {
            surface.SmoothingMode = SmoothingMode.AntiAlias;
            surface.TextRenderingHint = TextRenderingHint.AntiAlias;
            graphics = surface;
            // The state stack gets this same Graphics, so Save and Restore act on the surface the
            // canvas draws to.
            stateStack = new GraphicsStateStack(graphics);
        }

        /// <summary>
        /// Chains to the Graphics constructor, then records e.ClipRectangle as the clip bounds;
        /// width and height stay 0.
        /// </summary>
        public GdiCanvas(PaintEventArgs e)
            : this(e.Graphics)
        {
            ClipBounds = e.ClipRectangle;
        }

        /// <summary>
        /// Private, so only CreateCanvas builds bitmap-backed canvases; the Graphics comes from
        /// Graphics.FromImage, so the chained constructor's anti-alias settings apply to it too.
        /// </summary>
        private GdiCanvas(Bitmap image)
            : this(Graphics.FromImage(image))
        {
            bitmap = image;
            // Width and height come from the bitmap: for example, CreateCanvas(200, 100) yields
            // GetWidth() 200 and GetHeight() 100.
            width = bitmap.Width;
            height = bitmap.Height;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetWidth()
        {
            return width;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetHeight()
        {
            return height;
        }
        /// <summary>
        /// Returns the stored rectangle, not graphics.ClipBounds, so it reflects only the last
        /// SetClipBounds call or PaintEventArgs value; the default is an empty Rectangle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetClipBounds()
        {
            return clipBounds;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetClipBounds(Rectangle bounds)
        {
            clipBounds = bounds;
        }

        /// <summary>
        /// The getter and setter pairs below read and write the wrapped Graphics directly, with no
        /// dispatch, so each change applies to every later draw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompositingMode GetCompositingMode()
        {
            return graphics.CompositingMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCompositingMode(CompositingMode mode)
        {
            graphics.CompositingMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CompositingQuality GetCompositingQuality()
        {
            return graphics.CompositingQuality;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCompositingQuality(CompositingQuality quality)
        {
            graphics.CompositingQuality = quality;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public InterpolationMode GetInterpolationMode()
        {
            return graphics.InterpolationMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInterpolationMode(InterpolationMode mode)
        {
            graphics.InterpolationMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PixelOffsetMode GetPixelOffsetMode()
        {
            return graphics.PixelOffsetMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetPixelOffsetMode(PixelOffsetMode mode)
        {
            graphics.PixelOffsetMode = mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SmoothingMode GetSmoothingMode()
        {
            return graphics.SmoothingMode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSmoothingMode(SmoothingMode mode)
        {
            graphics.SmoothingMode = mode;
        }

        /// <summary>
        /// Converts the GDI Matrix from graphics.Transform to a System.Numerics Matrix3x2 through
        /// GraphicsExtensions.ToNumericsMatrix; SetTransform takes a Matrix3x2 the other way and
        /// goes through its handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Matrix3x2 GetTransform()
        {
            return GraphicsExtensions.ToNumericsMatrix(graphics.Transform);
        }

        public void SetTransform(Matrix3x2 transform)
        {
            try
            {
                ((SetTransformHandler)Module1.Invoke.Invoke(4021)).Invoke(this, transform);
            }
            catch
            {
                throw;
            }
        }

        public void ApplyClip(ClipRegionRef clip)
        {
            try
            {
                ((ApplyClipHandler)Module1.Invoke.Invoke(4022)).Invoke(this, clip);
            }
            catch
            {
                throw;
            }
        }

        public void DrawArc(Pen2 pen, float x, float y, float width, float height, float startAngle, float sweepAngle)
        {
            try
            {
                ((DrawArcHandler)Module1.Invoke.Invoke(4023)).Invoke(this, pen, x, y, width, height, startAngle, sweepAngle);
            }
            catch
            {
                throw;
            }
        }

        public void DrawCurve(Pen2 pen, PointF2[] points, float tension)
        {
            try
            {
                ((DrawCurveHandler)Module1.Invoke.Invoke(4024)).Invoke(this, pen, points, tension);
            }
            catch
            {
                throw;
            }
        }

        public void DrawEllipse(Pen2 pen, float x, float y, float width, float height)
        {
            try
            {
                ((DrawEllipseHandler)Module1.Invoke.Invoke(4025)).Invoke(this, pen, x, y, width, height);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The only ImageHandle overload that takes an opacity, paired with integer source
        /// coordinates; CreateImageAttributes also takes an opacity and builds ImageAttributes
        /// through its own handler.
        /// </summary>
        public void DrawImage(ImageHandle image, Rectangle destination, int srcX, int srcY, int srcWidth, int srcHeight, ImageAttributesRef attributes, float opacity)
        {
            try
            {
                ((DrawImageScaledHandler)Module1.Invoke.Invoke(4026)).Invoke(this, image, destination, srcX, srcY, srcWidth, srcHeight, attributes, opacity);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the ImageAttributes that the handler builds for the given opacity.
        /// </summary>
        private ImageAttributes CreateImageAttributes(float opacity)
        {
            try
            {
                return ((ImageAttributesFactory)Module1.Invoke.Invoke(4027)).Invoke(this, opacity);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The ImageHandle overloads differ only in how destination and source are given; each has
        /// its own key and delegate type.
        /// </summary>
        public void DrawImage(ImageHandle image, Rectangle destination, RectangleF source, ImageAttributesRef attributes)
        {
            try
            {
                ((DrawImageToRectHandler)Module1.Invoke.Invoke(4028)).Invoke(this, image, destination, source, attributes);
            }
            catch
            {
                throw;
            }
        }

        public void DrawImage(ImageHandle image, float x, float y)
        {
            try
            {
                ((DrawImageAtHandler)Module1.Invoke.Invoke(4029)).Invoke(this, image, x, y);
            }
            catch
            {
                throw;
            }
        }

        public void DrawImage(ImageHandle image, int x, int y, int width, int height)
        {
            try
            {
                ((DrawImageIntRectHandler)Module1.Invoke.Invoke(4030)).Invoke(this, image, x, y, width, height);
            }
            catch
            {
                throw;
            }
        }

        public void DrawImage(ImageHandle image, Rectangle destination, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes)
        {
            try
            {
                ((DrawImageSourceHandler)Module1.Invoke.Invoke(4031)).Invoke(this, image, destination, srcX, srcY, srcWidth, srcHeight, attributes);
            }
            catch
            {
                throw;
            }
        }

        public void DrawImage(ImageHandle image, RectangleF destination, RectangleF source, ImageAttributesRef attributes)
        {
            try
            {
                ((DrawImageRectFHandler)Module1.Invoke.Invoke(4032)).Invoke(this, image, destination, source, attributes);
            }
            catch
            {
                throw;
            }
        }

        public void DrawRectangle(Pen2 pen, float x, float y, float width, float height)
        {
            try
            {
                ((DrawRectangleHandler)Module1.Invoke.Invoke(4033)).Invoke(this, pen, x, y, width, height);
            }
            catch
            {
                throw;
            }
        }

        public void DrawLines(Pen2 pen, PointF2[] points)
        {
            try
            {
                ((DrawLinesHandler)Module1.Invoke.Invoke(4034)).Invoke(this, pen, points);
            }
            catch
            {
                throw;
            }
        }

        public void DrawPath(Pen2 pen, PathRef path)
        {
            try
            {
                ((DrawPathHandler)Module1.Invoke.Invoke(4035)).Invoke(this, pen, path);
            }
            catch
            {
                throw;
            }
        }

        public void DrawPolygon(Pen2 pen, PointF2[] points)
        {
            try
            {
                ((DrawPolygonHandler)Module1.Invoke.Invoke(4036)).Invoke(this, pen, points);
            }
            catch
            {
                throw;
            }
        }

        public void DrawPie(Pen2 pen, float x, float y, float width, float height)
        {
            try
            {
                ((DrawPieHandler)Module1.Invoke.Invoke(4037)).Invoke(this, pen, x, y, width, height);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Takes FontRef, BrushRef and Mesh, and passes the bool flag through to the handler
        /// unchanged.
        /// </summary>
        public void DrawString(string text, FontRef font, BrushRef brush, RectangleF layout, Mesh format, bool flag)
        {
            try
            {
                ((DrawStringHandler)Module1.Invoke.Invoke(4038)).Invoke(this, text, font, brush, layout, format, flag);
            }
            catch
            {
                throw;
            }
        }

        public void FillEllipse(BrushRef brush, float x, float y, float width, float height)
        {
            try
            {
                ((FillEllipseHandler)Module1.Invoke.Invoke(4041)).Invoke(this, brush, x, y, width, height);
            }
            catch
            {
                throw;
            }
        }

        public void FillPath(BrushRef brush, PathRef path)
        {
            try
            {
                ((FillPathHandler)Module1.Invoke.Invoke(4042)).Invoke(this, brush, path);
            }
            catch
            {
                throw;
            }
        }

        public void FillPie(BrushRef brush, float x, float y, float width, float height, float startAngle, float sweepAngle)
        {
            try
            {
                ((FillPieHandler)Module1.Invoke.Invoke(4043)).Invoke(this, brush, x, y, width, height, startAngle, sweepAngle);
            }
            catch
            {
                throw;
            }
        }

        public void FillPolygon(BrushRef brush, PointF2[] points)
        {
            try
            {
                ((FillPolygonHandler)Module1.Invoke.Invoke(4044)).Invoke(this, brush, points);
            }
            catch
            {
                throw;
            }
        }

        public void FillRectangle(BrushRef brush, float x, float y, float width, float height)
        {
            try
            {
                ((FillRectangleHandler)Module1.Invoke.Invoke(4045)).Invoke(this, brush, x, y, width, height);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the handler's answer for the rectangle, with no check of the arguments
        /// beforehand.
        /// </summary>
        public bool IsVisible(float x, float y, float width, float height)
        {
            try
            {
                return ((IsVisibleHandler)Module1.Invoke.Invoke(4046)).Invoke(this, x, y, width, height);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a TextSize; MeasureStringBounds instead returns a RectangleF for a layout
        /// rectangle.
        /// </summary>
        public TextSize MeasureString(string text, FontRef font, Mesh format)
        {
            try
            {
                return ((MeasureStringHandler)Module1.Invoke.Invoke(4047)).Invoke(this, text, font, format);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Clears the clip of the wrapped Graphics directly; the stored clipBounds keeps its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetClip()
        {
            graphics.ResetClip();
        }

        /// <summary>
        /// Resets the wrapped Graphics to the identity transform directly, bypassing the
        /// SetTransform handler.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetTransform()
        {
            graphics.ResetTransform();
        }

        /// <summary>
        /// Forwards to this canvas's own stateStack, so the state is restored onto this canvas's
        /// Graphics.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Restore(SavedGraphicsState state)
        {
            stateStack.Restore(state);
        }

        /// <summary>
        /// Applied directly to the Graphics, whereas TranslateTransform and ScaleTransform go
        /// through handlers; GDI+ takes the angle in degrees.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RotateTransform(float angle)
        {
            graphics.RotateTransform(angle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SavedGraphicsState Save()
        {
            return stateStack.Save();
        }

        public void TranslateTransform(float dx, float dy)
        {
            try
            {
                ((TranslateHandler)Module1.Invoke.Invoke(4048)).Invoke(this, dx, dy);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The SetClip overloads share a PaintStyle mode argument and differ only in shape: an
        /// integer rectangle, a float rectangle, or a PathRef.
        /// </summary>
        public void SetClip(Rectangle rect, PaintStyle mode)
        {
            try
            {
                ((ClipRectHandler)Module1.Invoke.Invoke(4049)).Invoke(this, rect, mode);
            }
            catch
            {
                throw;
            }
        }

        public void SetClip(RectangleF rect, PaintStyle mode)
        {
            try
            {
                ((ClipRectFHandler)Module1.Invoke.Invoke(4050)).Invoke(this, rect, mode);
            }
            catch
            {
                throw;
            }
        }

        public void SetClip(PathRef path, PaintStyle mode)
        {
            try
            {
                ((ClipPathHandler)Module1.Invoke.Invoke(4051)).Invoke(this, path, mode);
            }
            catch
            {
                throw;
            }
        }

        public void ScaleTransform(float sx, float sy)
        {
            try
            {
                ((ScaleHandler)Module1.Invoke.Invoke(4052)).Invoke(this, sx, sy);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns a float for a FontRef, whereas GetFontHeight takes a resolved Font and returns
        /// an int.
        /// </summary>
        public float GetLineSpacing(FontRef font)
        {
            try
            {
                return ((LineSpacingHandler)Module1.Invoke.Invoke(4053)).Invoke(this, font);
            }
            catch
            {
                throw;
            }
        }

        public RectangleF MeasureStringBounds(string text, FontRef font, RectangleF layout, Mesh format)
        {
            try
            {
                return ((MeasureBoundsHandler)Module1.Invoke.Invoke(4054)).Invoke(this, text, font, layout, format);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Has an empty body, so invalidating an area has no effect on this canvas.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invalidate(Rectangle area)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NoOp()
        {
        }

        /// <summary>
        /// Flush and Present each hand only the canvas to their handler.
        /// </summary>
        public void Flush()
        {
            try
            {
                ((FlushHandler)Module1.Invoke.Invoke(4055)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        public void Present()
        {
            try
            {
                ((PresentHandler)Module1.Invoke.Invoke(4056)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns an ImageHandle for the bitmap; GetImage(ImageHandle) later finds the image in
        /// the static images dictionary by the handle's Id.
        /// </summary>
        public ImageHandle LoadImage(Bitmap image)
        {
            try
            {
                return ((LoadImageHandler)Module1.Invoke.Invoke(4057)).Invoke(this, image);
            }
            catch
            {
                throw;
            }
        }

        public void ReleaseImage(ImageHandle image)
        {
            try
            {
                ((ReleaseImageHandler)Module1.Invoke.Invoke(4058)).Invoke(this, image);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Draws another ICanvas into this one; GetImage(ICanvas) is the private helper that yields
        /// a Bitmap for such a source.
        /// </summary>
        public void DrawImage(ICanvas source, float x, float y, float width, float height, float srcX, float srcY, float srcWidth, float srcHeight, ImageAttributesRef attributes, float opacity)
        {
            try
            {
                ((DrawCanvasTransformedHandler)Module1.Invoke.Invoke(4059)).Invoke(this, source, x, y, width, height, srcX, srcY, srcWidth, srcHeight, attributes, opacity);
            }
            catch
            {
                throw;
            }
        }

        public void DrawImage(ICanvas source, float x, float y)
        {
            try
            {
                ((DrawCanvasAtHandler)Module1.Invoke.Invoke(4060)).Invoke(this, source, x, y);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Looks up the shared static images dictionary by image.Id; the ConcurrentDictionary
        /// indexer throws KeyNotFoundException for an id that is not present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Image GetImage(ImageHandle image)
        {
            return images[image.Id];
        }

        private Bitmap GetImage(ICanvas source)
        {
            try
            {
                return ((CanvasBitmapHandler)Module1.Invoke.Invoke(4061)).Invoke(this, source);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Each call allocates a new Bitmap of the given size and a canvas over its Graphics; the
        /// Bitmap constructor throws ArgumentException for zero or negative sizes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICanvas CreateCanvas(int width, int height)
        {
            return new GdiCanvas(new Bitmap(width, height));
        }

        /// <summary>
        /// Accepts every source, including null, because the argument is never inspected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanDraw(ICanvas source)
        {
            return true;
        }

        /// <summary>
        /// Hands only the canvas to its handler; no field is cleared at this level.
        /// </summary>
        public void Dispose()
        {
            try
            {
                ((DisposeHandler)Module1.Invoke.Invoke(4062)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// The static caches are created once at type initialization and shared by every GdiCanvas;
        /// Fonts and Paths are public, the rest private.
        /// </summary>
        private static readonly PenCache penCache = new PenCache();

        private static readonly BrushCache brushCache = new BrushCache();

        public static readonly FontCache Fonts = new FontCache();

        public static readonly PathCache Paths = new PathCache();

        private static readonly StringFormatCache stringFormatCache = new StringFormatCache();

        /// <summary>
        /// Static and concurrent, so images loaded through any canvas share one id space and can be
        /// read from several threads.
        /// </summary>
        private static readonly ConcurrentDictionary<int, Image> images = new ConcurrentDictionary<int, Image>();

        /// <summary>
        /// A static int that starts at 0 and is shared by all instances.
        /// </summary>
        private static int nextImageId;

        private static bool cacheEnabled = true;

        /// <summary>
        /// A plain static Dictionary, unlike images and familyCache, so concurrent writers would
        /// need outside locking.
        /// </summary>
        private static readonly Dictionary<int, GraphicsPath> pathsById = new Dictionary<int, GraphicsPath>();

        /// <summary>
        /// A single GraphicsPath created at type initialization and shared by all canvases.
        /// </summary>
        private static readonly GraphicsPath sharedPath = new GraphicsPath();
    }
}
