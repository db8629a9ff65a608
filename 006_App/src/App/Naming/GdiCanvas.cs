/*
 * Implements the canvas interface on GDI+. Each call turns its pen, brush, font, path or
 * text-format description into a System.Drawing object through static caches that every instance
 * and thread shares, then forwards the call to one wrapped Graphics. Images live in a static table
 * keyed by integer handles, so a handle from one canvas works on any other. A canvas wraps either
 * a caller's Graphics, such as a paint event's, or a bitmap it creates and owns. Only the bitmap
 * kind can be the source when one canvas is drawn onto another.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SPG = System.Drawing.Drawing2D.GraphicsPath;
using SP = System.Drawing.Pen;
using SI = System.Drawing.Image;

namespace App.Naming
{
    class GdiCanvas : IDisposable, ICanvas
    {
        /// <summary>
        /// Set only by the bitmap constructor, so a canvas that wraps an outside Graphics reports 0
        /// here and in PixelHeight.
        /// </summary>
        public int PixelWidth => _pixelWidth;

        public int PixelHeight => _pixelHeight;

        /// <summary>
        /// Filled only by the PaintEventArgs constructor; other canvases keep an empty rectangle
        /// unless a caller sets it.
        /// </summary>
        public Rectangle ClipBounds { get => _clipBounds; set => _clipBounds = value; }

        public CompositingMode CompositingMode { get => _graphics.CompositingMode; set => _graphics.CompositingMode = value; }

        public CompositingQuality CompositingQuality { get => _graphics.CompositingQuality; set => _graphics.CompositingQuality = value; }

        public InterpolationMode InterpolationMode { get => _graphics.InterpolationMode; set => _graphics.InterpolationMode = value; }

        public PixelOffsetMode PixelOffsetMode { get => _graphics.PixelOffsetMode; set => _graphics.PixelOffsetMode = value; }

        public SmoothingMode SmoothingMode { get => _graphics.SmoothingMode; set => _graphics.SmoothingMode = value; }

        public System.Numerics.Matrix3x2 Transform
        {
            // Converts between the GDI+ matrix and Matrix3x2 on each access, so changes reach the
            // Graphics only through the setter.
            get => GraphicsExtensions.ToMatrix3x2(_graphics.Transform);
            set => _graphics.Transform = GraphicsExtensions.ToGdiMatrix(value);
        }

        public void ClearBackground(ColorValue a) => _graphics.Clear(Color.FromArgb(a.Argb));

        public void DrawArc(Pen2 a, float b, float c, float d, float e, float f, float h)
        {
            // The same Pen2 description yields a pen from the static cache shared by all canvases,
            // so no pen is created or disposed per call.
            var i = _pens.Get(a);

            _graphics.DrawArc(i, b, c, d, e, f, h);
        }

        public void DrawCurve(Pen2 a, PointF2[] b, float c)
        {
            var d = _pens.Get(a);

            // GDI+ wants its own PointF type, so the points are copied into a new array on every
            // call.
            _graphics.DrawCurve(d, b.Select(p => new PointF(p.X, p.Y)).ToArray(), c);
        }

        public void DrawEllipse(Pen2 a, float b, float c, float d, float e)
        {
            var f = _pens.Get(a);

            _graphics.DrawEllipse(f, b, c, d, e);
        }

        /// <summary>
        /// Draws the source rectangle (c, d, e, f) into b, scaling the colour channels by the
        /// brightness factor i.
        /// </summary>
        public void DrawImage(ImageHandle a, Rectangle b, int c, int d, int e, int f, ImageUnit h, float i) => _graphics.DrawImage(GetImage(a), b, c, d, e, f, (GraphicsUnit)h, CreateBrightnessAttributes(i));

        /// <summary>
        /// Builds a colour matrix that multiplies red, green and blue by the factor and leaves
        /// alpha alone. With a = 0.5 a pixel (200, 100, 50) draws as (100, 50, 25). With a = 1.5
        /// its red of 200 would be 300, which GDI+ clamps to 255.
        /// </summary>
        ImageAttributes CreateBrightnessAttributes(float a)
        {
            var b = new ColorMatrix(new float[][]
            {
                new float[]{a,0,0,0,0},
                new float[]{0,a,0,0,0},
                new float[]{0,0,a,0,0},
                new float[]{0,0,0,1,0},
                new float[]{0,0,0,0,1}
            });

            var c = new ImageAttributes();
            c.SetColorMatrix(b);
            return c;
        }

        public void DrawImage(ImageHandle a, Rectangle b, RectangleF c, ImageUnit d) => _graphics.DrawImage(GetImage(a), b, c, (GraphicsUnit)d);

        public void DrawImage(ImageHandle a, float b, float c) => _graphics.DrawImage(GetImage(a), b, c);

        public void DrawImage(ImageHandle a, float b, float c, float d)
        {
            var e = GetImage(a);

#pragma warning disable CA1416
            // Draws the whole image at its natural pixel size. The float position is truncated
            // toward zero, so (10.7, -0.5) lands at (10, 0).
            _graphics.DrawImage(e, new Rectangle((int)b, (int)c, e.Width, e.Height), 0, 0, e.Width, e.Height, GraphicsUnit.Pixel, CreateBrightnessAttributes(d));
#pragma warning restore CA1416
        }

        public void DrawImage(ImageHandle a, int b, int c, int d, int e) => _graphics.DrawImage(GetImage(a), b, c, d, e);

        public void DrawImage(ImageHandle a, Rectangle b, float c, float d, float e, float f, ImageUnit h) => _graphics.DrawImage(GetImage(a), b, c, d, e, f, (GraphicsUnit)h);

        public void DrawImage(ImageHandle a, RectangleF b, RectangleF c, ImageUnit d) => _graphics.DrawImage(GetImage(a), b, c, (GraphicsUnit)d);

        public void DrawLine(Pen2 a, float b, float c, float d, float e)
        {
            var f = _pens.Get(a);

            _graphics.DrawLine(f, b, c, d, e);
        }

        public void DrawLines(Pen2 a, PointF2[] b)
        {
            var c = _pens.Get(a);

            _graphics.DrawLines(c, b.Select(p => new PointF(p.X, p.Y)).ToArray());
        }

        public void DrawPath(Pen2 a, PathSpec b)
        {
            var c = _pens.Get(a);

            // A PathSpec becomes a GraphicsPath through the static PathCache, which builds it
            // segment by segment the first time it is seen.
            var d = Paths.Get(b);

            _graphics.DrawPath(c, d);
        }

        public void DrawPolygon(Pen2 a, PointF2[] b)
        {
            var c = _pens.Get(a);

            _graphics.DrawPolygon(c, b.Select(p => new PointF(p.X, p.Y)).ToArray());
        }

        public void DrawRectangle(Pen2 a, float b, float c, float d, float e)
        {
            var f = _pens.Get(a);

            _graphics.DrawRectangle(f, b, c, d, e);
        }

        public void DrawString(string a, Font2 b, Brush2 c, RectangleF d, TextFormat e, bool f)
        {
            var h = _brushes.Get(c);

            var i = Fonts.Get(b);

            var k = _stringFormats.Get(e);

            DrawStringCore(a, i, h, d, k, f);
        }

        /// <summary>
        /// Draws text either directly with GDI+ or, when f is set, as a glyph outline that is
        /// stroked in black and then filled with the brush.
        /// </summary>
        void DrawStringCore(string a, Font b, Brush c, RectangleF d, StringFormat e, bool f)
        {
            // The static text-path cache is emptied when more than 10 seconds have passed since
            // the last clear. Because _lastTextPathClear starts at DateTime.MinValue, the first
            // call clears it right away.
            lock (_textPathCache)
            {
                if (DateTime.Now.Subtract(_lastTextPathClear).TotalSeconds > 10)
                {
                    _lastTextPathClear = DateTime.Now;
                    _textPathCache.Clear();
                }
            }
            if (f) 
            {
                // Nudges the layout rectangle up and left, so (10, 20) becomes (9.9, 19.85). The
                // shifted rectangle is also the value that goes into the cache key.
                d.X -= (float)0.1;
                d.Y -= (float)0.15;

                // The lock also covers the shared path in the uncached branch, which is reset and
                // refilled, and the drawing of whichever path is chosen.
                lock (_textPathCache)
                {
                GraphicsPath x;
                if (UseCache)
                {
                    // Cache the path data
                    var key = Tuple.Create(a, b, e, d);
                    if (!_textPathCache.TryGetValue(key, out x))
                    {
                        x = new GraphicsPath();
                        x.AddString(a, b.FontFamily,  GetFontStyle(b), b.Size, d, e);
                        _textPathCache[key] = x;
                    }
                }
                else
                {
                    // One static path is reused for every uncached call. It is cleared first so
                    // glyphs from the previous string do not remain.
                    x = _sharedTextPath;

                    x.Reset();
                    x.AddString(a, b.FontFamily,  GetFontStyle(b), b.Size, d, e);
                }

                // The 0.3-wide black stroke is centred on the glyph edge. The fill that follows
                // covers its inner half, leaving a thin dark border around each glyph.
                using (var outlinePen = new Pen(Color.Black, (float) 0.3))
                {
                    _graphics.DrawPath(outlinePen, x);
                }
                _graphics.FillPath(c, x);
                }
            }
            else
            {
                _graphics.DrawString(a, b, c, d, e);
            }
        }

        /// <summary>
        /// GraphicsPath.AddString takes the style as an int, so the flags are rebuilt from the
        /// font. A bold italic font gives Bold | Italic, which is 1 | 2 = 3.
        /// </summary>
        int GetFontStyle(Font a)
        {
            var x = FontStyle.Regular;
            if (a.Bold) x |= FontStyle.Bold;
            if (a.Italic) x |= FontStyle.Italic;
            if (a.Strikeout) x |= FontStyle.Strikeout;
            if (a.Underline) x |= FontStyle.Underline;
            return (int)x;
        }

        public void FillEllipse(Brush2 a, float b, float c, float d, float e)
        {
            var f = _brushes.Get(a);
            _graphics.FillEllipse(f, b, c, d, e);
        }

        public void FillPath(Brush2 a, PathSpec b)
        {
            var c = _brushes.Get(a);

            var d = Paths.Get(b);
            _graphics.FillPath(c, d);

        }

        public void FillPie(Brush2 a, float b, float c, float d, float e, float f, float h)
        {
            var i = _brushes.Get(a);
            _graphics.FillPie(i, b, c, d, e, f, h);
        }

        public void FillPolygon(Brush2 a, PointF2[] b)
        {
            var c = _brushes.Get(a);
            _graphics.FillPolygon(c, b.Select(p => new PointF(p.X, p.Y)).ToArray());
        }

        public void FillRectangle(Brush2 a, float b, float c, float d, float e)
        {
            var f = _brushes.Get(a);
            _graphics.FillRectangle(f, b, c, d, e);
        }

        /// <summary>
        /// Asks whether the rectangle (a, b, c, d) intersects the current visible clip region.
        /// </summary>
        public bool IsVisible(float a, float b, float c, float d) => _graphics.IsVisible(a, b, c, d);

        public SizeSpec MeasureString(string a, Font2 b, TextFormat c)
        {
            var d = Fonts.Get(b);

            var f = _stringFormats.Get(c);

            // Measuring from a point gives no layout width, so the text is measured without
            // wrapping.
            var e = _graphics.MeasureString(a, d, PointF.Empty, f);
            return new SizeSpec(e.Width, e.Height);
        }

        public void ResetClip() => _graphics.ResetClip();

        public void ResetTransform() => _graphics.ResetTransform();

        public void RestoreState(RenderScope a) => _stateStore.Restore(a);

        public void RotateTransform(float a) => _graphics.RotateTransform(a);

        /// <summary>
        /// Returns an id-based token rather than the GDI+ state, so callers only ever hold
        /// RenderScope values.
        /// </summary>
        public RenderScope SaveState() => _stateStore.Save();

        public void ScaleTransform(float a, float b) => _graphics.ScaleTransform(a, b);

        public void SetClip(Rectangle a, ClipMode b) => _graphics.SetClip(a, (CombineMode)b);

        public void SetClip(RectangleF a, ClipMode b) => _graphics.SetClip(a, (CombineMode)b);

        public void SetClip(PathSpec a, ClipMode b)
        {
            var c = Paths.Get(a);

            _graphics.SetClip(c, (CombineMode)b);
        }

        public void TranslateTransform(float a, float b) => _graphics.TranslateTransform(a, b);

        public float GetFontHeight(Font2 a)
        {
            var  b = Fonts.Get(a);
            // Gives the font's line spacing in the current page unit of this canvas's Graphics.
            return b.GetHeight(_graphics);
        }

        public RectangleF MeasureCharacterBounds(string a, Font2 b, RectangleF c, TextFormat d)
        {
            var e = Fonts.Get(b);

            var f = _stringFormats.Get(d);

            // One range spans the whole string, so element 0 of the result is the bounding region
            // of all the text laid out in c.
            f.SetMeasurableCharacterRanges(new[]{ new CharacterRange(0, a.Length) });
            return _graphics.MeasureCharacterRanges(a, e, c, f)[0].GetBounds(_graphics);
        }

        /// <summary>
        /// Does nothing; every drawing call already goes straight to the Graphics.
        /// </summary>
        public void BeginFrame(Rectangle _)
        {
        }

        public void EndFrame()
        {
        }

        /// <summary>
        /// Holds this canvas's monitor until EndScope, which must run on the same thread. It also
        /// blocks any other thread that draws this canvas as a source, because the draw-from-canvas
        /// overloads lock on the source canvas.
        /// </summary>
        public void BeginScope()
        {
            Monitor.Enter(this);
            // A single field holds the saved state, so EndScope restores whatever the most recent
            // BeginScope stored.
            _scopeState = _graphics.Save();
        }

        public void EndScope()
        {
            _graphics.Restore(_scopeState);
            Monitor.Exit(this);
        }

        public ImageHandle AddImage(Bitmap a)
        {
            // Ids come from a static counter starting at 0, so the first handle is 1, and ids are
            // unique across all canvases.
            var b = Interlocked.Increment(ref _nextImageId);
            _images[b] = a;
            return new ImageHandle(b);
        }

        public void RemoveImage(ImageHandle a)
        {
            // An id that is unknown or already removed is ignored. A found bitmap is disposed, so
            // the caller gives up ownership when calling AddImage.
            if (_images.TryRemove(a.Id, out var x))
            {
                x.Dispose();
            }
        }

        public void DrawImage(ICanvas a, float b, float c, float d, float e, float f, float h, float i, float k, ImageUnit m, float o)
        {
            // Locking the source canvas serialises this read of its bitmap with any scope open on
            // that canvas.
            lock (a)
            {
                // The destination rectangle is truncated to integers, while the source rectangle
                // (f, h, i, k) stays in floats and is read in unit m.
                _graphics.DrawImage(GetImage(a),
                    new Rectangle((int)b, (int)c, (int)d, (int)e), f, h, i, k, (GraphicsUnit)m,
                    CreateBrightnessAttributes(o));
            }
        }

        public void DrawImage(ICanvas a, float b, float c)
        {
            lock (a) _graphics.DrawImage(GetImage(a), b, c);
        }

        /// <summary>
        /// A removed or unknown id makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        SI GetImage(ImageHandle a) => _images[a.Id];

        Bitmap GetImage(ICanvas a)
        {
            // Only a GdiCanvas built over a bitmap can be a source, so a canvas made from a
            // Graphics or PaintEventArgs fails the second check.
            if (!(a is GdiCanvas canvas))
            {
                throw new InvalidOperationException();
            }

            if (canvas._bitmap == null)
            {
                throw new InvalidOperationException();
            }

            return canvas._bitmap;
        }

        /// <summary>
        /// The new canvas owns both the bitmap and the Graphics made from it, and Dispose releases
        /// both.
        /// </summary>
        public ICanvas CreateBitmap(int a, int b) =>
#pragma warning disable CA1416
            new GdiCanvas(new Bitmap((int)a, (int)b));
#pragma warning restore CA1416

        /// <summary>
        /// Returns true for every argument, but the draw-from-canvas overloads still require a
        /// bitmap-backed GdiCanvas.
        /// </summary>
        public bool IsSupported(ICanvas _) => true;

        /// <summary>
        /// Only a bitmap-backed canvas disposes its Graphics; one passed in from outside, such as
        /// the one that belongs to PaintEventArgs, is left to its owner.
        /// </summary>
        public void Dispose()
        {
            if (_bitmap != null) _graphics?.Dispose();
            _bitmap?.Dispose();
        }
        /// <summary>
        /// These caches are static, so every canvas and thread shares one set of pens, brushes,
        /// fonts, paths and formats.
        /// </summary>
        private static readonly PenCache _pens = new PenCache();
        private static readonly BrushCache _brushes = new BrushCache();
        public static readonly FontCache Fonts = new FontCache();
        public static readonly PathCache Paths = new PathCache();
        private static readonly StringFormatCache _stringFormats = new StringFormatCache();
        private readonly Graphics _graphics;
        private GraphicsStateStore _stateStore;
        private static DateTime _lastTextPathClear;
        /// <summary>
        /// Static image table shared by all canvases. Entries stay until RemoveImage takes them
        /// out.
        /// </summary>
        private static readonly ConcurrentDictionary<int, SI> _images = new ConcurrentDictionary<int, SI>();
        private static int _nextImageId = 0;
        private Bitmap _bitmap;
        private System.Drawing.Drawing2D.GraphicsState _scopeState;
        private readonly int _pixelWidth;
        private readonly int _pixelHeight;
        private Rectangle _clipBounds;
        /// <summary>
        /// Calls Initialize on each of the five caches. It touches static state only and needs no
        /// canvas instance.
        /// </summary>
        public static void InitializeCaches()
        {
            _pens.Initialize();
            _brushes.Initialize();
            Fonts.Initialize();
            Paths.Initialize();
            _stringFormats.Initialize();
        }
        private static readonly Dictionary<Tuple<string, Font, StringFormat, RectangleF>, System.Drawing.Drawing2D.GraphicsPath> _textPathCache = new Dictionary<Tuple<string, Font, StringFormat, RectangleF>, System.Drawing.Drawing2D.GraphicsPath>();
        private static readonly System.Drawing.Drawing2D.GraphicsPath _sharedTextPath = new System.Drawing.Drawing2D.GraphicsPath();
        /// <summary>
        /// When false, DrawStringCore rebuilds text outlines in the shared path on each call
        /// instead of storing them.
        /// </summary>
        public static bool UseCache { get => _useCache; set => _useCache = value; }
        private static bool _useCache = true;
        /// <summary>
        /// Turns on anti-aliasing for shapes and text directly on the passed Graphics, so the
        /// caller's object keeps these settings.
        /// </summary>
        public GdiCanvas(System.Drawing.Graphics a)
        {
            a.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            a.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            _graphics = a;
            _stateStore = new GraphicsStateStore(_graphics);
        }

        public GdiCanvas(PaintEventArgs a): this(a.Graphics)
        {
            ClipBounds = a.ClipRectangle;
        }

        /// <summary>
        /// The bitmap is stored after the chained constructor has already wrapped a Graphics
        /// drawing onto it.
        /// </summary>
        private GdiCanvas(Bitmap a) :
            this(System.Drawing.Graphics.FromImage(a))
        {
            _bitmap = a;
            _pixelWidth = _bitmap.Width;
            _pixelHeight = _bitmap.Height;
        }

        /// <summary>
        /// Builds GDI+ pens from Pen2 descriptions. Cap, dash and colour values are cast straight
        /// to GDI+ enums, so their numbers must match.
        /// </summary>
        private class PenCache : ResourceCache<SP, Pen2>
        {
            protected override SP CreateResource(Pen2 a) => CreatePen(a);

            static SP CreatePen(Pen2 a)
            {
                var b = new SP(Color.FromArgb((int) a.Argb), a.Width)
                {
                    StartCap = (LineCap)a.StartCap,
                    EndCap = (LineCap)a.EndCap,
                    DashStyle = (DashStyle)a.DashStyle
                };

                // A dash pattern applies only with the custom dash style. Otherwise the style's
                // built-in pattern is kept and any pattern given is ignored.
                if (a.DashPattern != null && a.DashStyle == DashKind.Custom)
                {
                    b.DashPattern = a.DashPattern;
                }

                if (a.CustomEndCap != null)
                {
                    b.CustomEndCap = CreateCap(a.CustomEndCap);
                }

                return b;
            }

            /// <summary>
            /// Passes null through for a missing fill or stroke path; other paths come from the
            /// shared PathCache.
            /// </summary>
            static SPG ToGraphicsPath(PathSpec a)
            {
                if (a == null)
                {
                    return null;
                }

                return GdiCanvas.Paths.Get(a);
            }

            static CustomLineCap CreateCap(CapSpec a)
            {
                // Supports path-based and adjustable-arrow caps. Any other kind reaches the
                // ArgumentException after the switch.
                switch (a.Kind)
                {
                    case CapKind.Path:
                    {
                        var b = (CustomCapSpec) a;

                        return new CustomLineCap(ToGraphicsPath(b.FillPath),
                            ToGraphicsPath(b.StrokePath), (LineCap)b.BaseCap,
                            b.BaseInset);
                    }

                    case CapKind.AdjustableArrow:
                    {
                        var b = (ArrowCapSpec) a;

                        return new AdjustableArrowCap(b.Width,
                            b.Height, b.IsFilled);
                    }
                }

                throw new ArgumentException();
            }
        }

        private class BrushCache : ResourceCache<Brush, Brush2>
        {
            protected override Brush CreateResource(Brush2 a) => CreateBrush(a);

            /// <summary>
            /// Checks the description's runtime type in order: solid, hatch, texture. Any other
            /// type raises NotSupportedException.
            /// </summary>
            static Brush CreateBrush(Brush2 a)
            {
                if (a is SolidBrushSpec solidBrush)
                {
                    return new SolidBrush(Color.FromArgb((int) solidBrush.Argb));
                }

                if (a is HatchBrushSpec hatchBrush)
                {
                    return new HatchBrush((HatchStyle) hatchBrush.HatchStyle,
                        Color.FromArgb((int) hatchBrush.ForeColor),
                        Color.FromArgb((int) hatchBrush.BackColor));
                }

                if (a is TextureBrushSpec textureBrush)
                {
#pragma warning disable CA1416
                    // The texture brush takes the image from the spec's Surface and uses the Pivot
                    // value as its wrap mode.
                    return new TextureBrush(textureBrush.Surface.Image,
                        (WrapMode) textureBrush.Pivot);
#pragma warning restore CA1416
                }

                throw new NotSupportedException();
            }
        }

        public class FontCache : ResourceCache<Font, Font2>
        {
            /// <summary>
            /// Embedded families are keyed by name. The first data loaded under a name is reused
            /// for every later font with that name, even if its bytes differ.
            /// </summary>
            private static readonly ConcurrentDictionary<string, FontFamily> _families = 
                new ConcurrentDictionary<string, FontFamily>();
            protected override Font CreateResource(Font2 a) => CreateFont(a);

            static Font CreateFont(Font2 a)
            {
                // Fonts that carry embedded data are built from a private family. Otherwise the
                // family is looked up by name among installed fonts.
                if (a.Family.Data != null)
                {
#pragma warning disable CA1416
                    // ConcurrentDictionary.GetOrAdd may run the factory more than once under
                    // contention, keeping only one result.
                    return new Font(_families.GetOrAdd(a.Family.Name, b => LoadFontFamily(a.Family.Data)),
                        a.Size,
                        (FontStyle)a.Style,
                        (GraphicsUnit)a.Unit);
#pragma warning restore CA1416
                }

#pragma warning disable CA1416
                return new Font(a.Family.Name, a.Size,
                    (FontStyle)a.Style, (GraphicsUnit)a.Unit);
#pragma warning restore CA1416
            }

            /// <summary>
            /// Holds every collection created by LoadFontFamily, so a returned family is never left
            /// without its collection.
            /// </summary>
            private static readonly List<PrivateFontCollection> _fontCollections = new List<PrivateFontCollection>();

            /// <summary>
            /// The byte array stays pinned and the collection that loaded it is kept, so the
            /// returned family stays valid.
            /// </summary>
            private static FontFamily LoadFontFamily(byte[] a)
            {
                // The array is pinned before its address is taken, so the garbage collector cannot
                // move it while GDI+ reads it.
                var x = GCHandle.Alloc(a, GCHandleType.Pinned);
                try
                {
                    var ptr = Marshal.UnsafeAddrOfPinnedArrayElement(a, 0);

                    var fonts = new PrivateFontCollection();
                    fonts.AddMemoryFont(ptr, a.Length);
                    lock (_fontCollections) _fontCollections.Add(fonts);
                    // The first family in the new collection is the one returned.
                    return fonts.Families[0];
                }
                catch
                {
                    x.Free();
                    throw;
                }
            }
        }

        public class PathCache : ResourceCache<SPG, PathSpec>
        {
            protected override SPG CreateResource(PathSpec a) => BuildPath(a);

            /// <summary>
            /// Segments are applied in order to a new path, so figure starts, closes and transforms
            /// act on what has been added up to that point.
            /// </summary>
            public SPG BuildPath(PathSpec a)
            {
                var x = new SPG();
                foreach (var y in a.Segments)
                {
                    AddSegment(x, y);
                }

                return x;
            }

            void AddSegment(SPG a, PathSegment b)
            {
                switch (b.Kind)
                {
                    case SegmentKind.AddArc:
                    {
                        var c = (ArcSegment) b;

                        a.AddArc(c.X, c.Y, c.Width,
                            c.Height, c.StartAngle, c.SweepAngle);

                        break;
                    }

                    case SegmentKind.AddCurve:
                    {
                        var c = (CurveSegment) b;

                        a.AddCurve(c.Points.Select(p => new PointF(p.X, p.Y)).ToArray(), c.Tension);

                        break;
                    }

                    case SegmentKind.AddEllipse:
                    {
                        var c = (EllipseSegment) b;

                        a.AddEllipse(c.X, c.Y, c.Width,
                            c.Height);
                        break;
                    }

                    case SegmentKind.AddLine:
                    {
                        var c = (LineSegment) b;

                        a.AddLine(c.X1, c.Y1, c.X2,
                            c.Y2);

                        break;
                    }

                    case SegmentKind.AddLines:
                    {
                        var c = (LinesSegment) b;

                        a.AddLines(c.Points.Select(p => new PointF(p.X, p.Y)).ToArray());

                        break;
                    }

                    case SegmentKind.AddPath:
                    {
                        var c = (PathRefSegment) b;

                        // The nested path is resolved through the same cache and appended. Connect
                        // joins its first figure to the current one.
                        a.AddPath(Get(c.Path), c.Connect);

                        break;
                    }

                    case SegmentKind.AddPie:
                    {
                        var c = (PieSegment) b;

                        a.AddPie(c.X, c.Y, c.Width,
                            c.Height, c.StartAngle, c.SweepAngle);

                        break;
                    }

                    case SegmentKind.AddPolygon:
                    {
                        var c = (PolygonSegment) b;

                        a.AddPolygon(c.Points
                            .Select(p => new PointF(p.X, p.Y)).ToArray());

                        break;
                    }

                    case SegmentKind.AddRectangle:
                    {
                        var c = (RectSegment) b;

                        a.AddRectangle(new RectangleF(c.X, c.Y, c.Width,
                            c.Height));

                        break;
                    }

                    case SegmentKind.CloseFigure:
                        // Closes the current figure with a line back to its start point.
                        a.CloseFigure();
                        break;

                    case SegmentKind.StartFigure:
                        a.StartFigure();
                        break;

                    case SegmentKind.Transform:
                    {
                        var c = (TransformSegment) b;

                        // Transforms everything added so far but not later segments. With DX = 5
                        // after a line from (0, 0) to (10, 0), the line becomes (5, 0) to (15, 0).
                        a.Transform(new System.Drawing.Drawing2D.Matrix(c.M11, c.M12,
                            c.M21, c.M22, c.DX,
                            c.DY));

                        break;
                    }
                }
            }
        }

        private class StringFormatCache : ResourceCache<StringFormat, TextFormat>
        {
            protected override StringFormat CreateResource(TextFormat a) => CreateStringFormat(a);

            /// <summary>
            /// The placeholder format maps to GDI+'s generic default format; any other format is
            /// built from its alignment, flag and trimming values.
            /// </summary>
            static StringFormat CreateStringFormat(TextFormat a)
            {
                StringFormat x;
#pragma warning disable CA1416
                if (TextFormat.Equality(a, TextFormat.Placeholder))
                {
                    x = StringFormat.GenericDefault;
                }
                else
                {
                    x = new StringFormat
                    {
                        Alignment = (StringAlignment) a.Column,
                        LineAlignment = (StringAlignment) a.Row,
                        FormatFlags = (StringFormatFlags) a.Layer,
                        Trimming = (StringTrimming) a.Kind
                    };
                }
#pragma warning restore CA1416

                // Every format gets FitBlackBox and NoClip added to its own flags. A format with
                // NoWrap, for example, keeps NoWrap as well, and glyph overhang is drawn outside
                // the layout rectangle.
                x.FormatFlags |= StringFormatFlags.FitBlackBox | StringFormatFlags.NoClip;

                return x;
            }
        }

        /// <summary>
        /// Maps integer RenderScope ids to GDI+ saved states for one Graphics. The lock guards only
        /// the dictionary; Save and Restore on the Graphics run outside it.
        /// </summary>
        private class GraphicsStateStore
        {
            private readonly Graphics _graphics;
            private readonly Dictionary<int, GraphicsState> _states = new Dictionary<int, GraphicsState>();
            private int _nextId;

            public GraphicsStateStore(Graphics a)
            {
                _graphics = a;
            }

            public RenderScope Save()
            {
                var a = _graphics.Save();

                int x;
                lock (_states)
                {
                    // Ids start at 0 and grow by one per save. The first RenderScope gets id 0.
                    x = _nextId++;
                    _states[x] = a;
                }

                return new RenderScope(x);
            }

            public void Restore(RenderScope a)
            {
                GraphicsState x;
                lock (_states)
                {
                    // An id this store never issued throws ArgumentException.
                    if (!_states.TryGetValue(a.Id, out x)) throw new ArgumentException();
                }

                // The entry is kept after restoring, so the same scope can be restored again. GDI+
                // discards any states saved after it.
                _graphics.Restore(x);
            }
        }
    }
}
