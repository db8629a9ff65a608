/*
 * Maps drawing calls that describe pens, brushes, fonts, paths, formats and bitmaps as remote
 * values onto a System.Drawing Graphics. Each remote description is turned into a GDI+ object
 * through one of five static caches that every instance shares, and bitmaps are kept in a static
 * table keyed by integer ids. An instance wraps either a caller's Graphics or a Bitmap it creates
 * and owns, and other instances can draw from that bitmap. BeginDraw and EndDraw bracket a pass
 * with a monitor lock on the instance and a saved graphics state, while Save and Restore hand out
 * integer ids for nested states.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TorviTix
{
    /// <summary>
    /// Each draw call fetches the native pen, brush, font, path or format from the static sources
    /// and forwards the call to the wrapped Graphics, so every instance and thread shares those
    /// objects.
    /// </summary>
    public class WinFormsGraphics : IWinFormsGraphics, IDisposable
    {
        /// <summary>
        /// Builds GDI+ pens from remote pen descriptions when the shared cache asks for one.
        /// </summary>
        private class CachedPenSource : CacheBase<Pen, RemotePen>
        {
            protected override Pen Create( RemotePen arg )
            {
                return CreatePen( arg );
            }

            private static Pen CreatePen( RemotePen arg )
            {
                // The numeric casts require the remote cap and dash enums to have the same values
                // as the GDI+ LineCap and DashStyle enums.
                Pen pen = new Pen( System.Drawing.Color.FromArgb( arg.Color ), arg.Width )
                {
                    StartCap = (LineCap)arg.StartCap,
                    EndCap = (LineCap)arg.EndCap,
                    DashStyle = (DashStyle)arg.DashStyle,
                };
                // A dash pattern is applied only when the style is Custom, so a pattern sent with
                // a built-in style is ignored.
                if ( arg.DashPattern != null && arg.DashStyle == RemoteDashStyle.Custom )
                {
                    pen.DashPattern = arg.DashPattern;
                }
                // Only the end cap can be customised; the start cap always stays one of the
                // built-in LineCap values.
                if ( arg.CustomEndCap != null )
                {
                    pen.CustomEndCap = GetCustomEndCap( arg.CustomEndCap );
                }
                return pen;
            }

            private static GraphicsPath GetPath( RemoteGraphicsPath remotePath )
            {
                // A null remote path becomes a null GraphicsPath, so a path cap can omit its fill
                // path or its stroke path. A path that is present comes from the shared path
                // cache.
                return remotePath == null ? (GraphicsPath)null : PathSource.Get( remotePath );
            }

            private static CustomLineCap GetCustomEndCap( RemoteCustomLineCap cap )
            {
                // The Type tag picks the concrete remote class for the downcast, so a tag that
                // does not match the object's real type makes the cast throw InvalidCastException.
                switch ( cap.Type )
                {
                    case CustomLineCapType.Path:
                        RemotePathLineCap pathCap = (RemotePathLineCap)cap; 
                        return new CustomLineCap( GetPath( pathCap.FillPath ), GetPath( pathCap.StrokePath ), (LineCap)pathCap.BaseCap, pathCap.BaseInset );
                    case CustomLineCapType.AdjustableArrow:
                        RemoteAdjustableArrowCap arrowCap = (RemoteAdjustableArrowCap)cap;
                        return new AdjustableArrowCap( arrowCap.Width, arrowCap.Height, arrowCap.IsFilled );
                    default:
                        // Any cap type other than Path or AdjustableArrow is rejected, and the
                        // exception surfaces from pen creation.
                        throw new ArgumentException();
                }
            }
        }

        /// <summary>
        /// Builds GDI+ brushes from remote brush descriptions when the shared cache asks for one.
        /// </summary>
        private class CachedBrushSource : CacheBase<Brush, RemoteBrush>
        {
            protected override Brush Create( RemoteBrush arg )
            {
                return CreateBrush( arg );
            }

            private static Brush CreateBrush( RemoteBrush arg )
            {
                // The checks run in the order solid, hatch, texture, and the first matching
                // runtime type decides which brush is built.
                if ( arg is RemoteSolidBrush solidBrush )
                {
                    return new SolidBrush( System.Drawing.Color.FromArgb( solidBrush.Color ) );
                }
                else if ( arg is RemoteHatchBrush hatchBrush )
                {
                    return new HatchBrush( (HatchStyle)hatchBrush.Hatchstyle, System.Drawing.Color.FromArgb( hatchBrush.ForeColor ), System.Drawing.Color.FromArgb( hatchBrush.BackColor ) );
                }
                else if ( arg is RemoteTextureBrush textureBrush )
                {
                    // The texture uses the bitmap carried inside the remote image, with the wrap
                    // mode cast numerically onto GDI+ WrapMode.
                    return new TextureBrush( (Image)textureBrush.Image.Bitmap, (WrapMode)textureBrush.WrapMode );
                }

                // Any remote brush type outside the three handled kinds throws here.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Builds fonts, loading font data sent as raw bytes into private collections. Families
        /// come only from this process's memory or from names the system already knows.
        /// </summary>
        public class CachedFontSource : CacheBase<Font, RemoteFont>
        {
            /// <summary>
            /// Loaded families are keyed by family name alone, so a second font with the same name
            /// but different data reuses the family loaded first.
            /// </summary>
            private static readonly ConcurrentDictionary<string, FontFamily> _familyCache = new ConcurrentDictionary<string, FontFamily>();
            /// <summary>
            /// Holds every private collection created, so the collections stay referenced for the
            /// life of the process.
            /// </summary>
            private static readonly ConcurrentBag<System.Drawing.Text.PrivateFontCollection> _fontCollections = new ConcurrentBag<System.Drawing.Text.PrivateFontCollection>();

            protected override Font Create( RemoteFont arg )
            {
                return CreateFont( arg );
            }

            private static Font CreateFont( RemoteFont arg )
            {
                // When font bytes are present, the family comes from memory. Otherwise GDI+ looks
                // the name up among the installed fonts.
                if ( arg.FontFamily.Data != null )
                {
                    // GetOrAdd can run the factory more than once under concurrent calls for a new
                    // name. In that case only one family is stored, and each extra collection
                    // still ends up in the bag.
                    return new Font( _familyCache.GetOrAdd( arg.FontFamily.Name, s => LoadFontFamily( arg.FontFamily.Data ) ), arg.Size, (FontStyle)arg.Style, (GraphicsUnit)arg.Unit );
                }
                else
                {
                    return new Font( arg.FontFamily.Name, arg.Size, (FontStyle)arg.Style, (GraphicsUnit)arg.Unit );
                }
            }

            private static FontFamily LoadFontFamily( byte[] buffer )
            {
                // The buffer is pinned because AddMemoryFont reads from a raw pointer; the handle
                // is freed only when loading throws, since the loaded family keeps using it.
                GCHandle h = GCHandle.Alloc( buffer, GCHandleType.Pinned );
                try
                {
                    // Address of the first byte of the pinned array, which AddMemoryFont reads
                    // buffer.Length bytes from.
                    IntPtr ptr = Marshal.UnsafeAddrOfPinnedArrayElement( buffer, 0 );
                    var collection = new System.Drawing.Text.PrivateFontCollection();
                    collection.AddMemoryFont( ptr, buffer.Length );
                    // Only the first family in the collection is returned; the collection is kept
                    // alive as long as the family is held in the static cache.
                    _fontCollections.Add( collection );
                    return collection.Families[ 0 ];
                }
                catch
                {
                    h.Free();
                    throw;
                }
            }
        }

        /// <summary>
        /// Replays a remote path's recorded operations, in order, onto a new GraphicsPath.
        /// </summary>
        public class CachedPathSource : CacheBase<GraphicsPath, RemoteGraphicsPath>
        {
            protected override GraphicsPath Create( RemoteGraphicsPath arg )
            {
                return CreatePath( arg );
            }

            public GraphicsPath CreatePath( RemoteGraphicsPath arg )
            {
                GraphicsPath result = new GraphicsPath();

                // Operations are applied in list order because the result depends on sequence.
                // Figures, transforms and closes all act on what has been added before them.
                foreach ( var operation in arg.Operations )
                {
                    AddOperation( result, operation );
                }

                return result;
            }

            private void AddOperation( GraphicsPath result, BasePathOperation operation )
            {
                // Each case downcasts by the Type tag. A type with no case falls through the
                // switch and adds nothing to the path.
                switch ( operation.Type )
                {
                    case PathOperation.AddArc:
                        AddArcOperation arc = (AddArcOperation)operation;
                        result.AddArc( arc.X, arc.Y, arc.Width, arc.Height, arc.StartAngle, arc.SweepAngle );
                        break;
                    case PathOperation.AddCurve:
                        AddCurveOperation curve = (AddCurveOperation)operation;
                        result.AddCurve( curve.Points.Select( p => new PointF( p.X, p.Y ) ).ToArray(), curve.Tension );
                        break;
                    case PathOperation.AddEllipse:
                        AddEllipseOperation ellipse = (AddEllipseOperation)operation;
                        result.AddEllipse( ellipse.X, ellipse.Y, ellipse.Width, ellipse.Height );
                        break;
                    case PathOperation.AddLine:
                        AddLineOperation line = (AddLineOperation)operation;
                        result.AddLine( line.X1, line.Y1, line.X2, line.Y2 );
                        break;
                    case PathOperation.AddLines:
                        AddLinesOperation linesOperation = (AddLinesOperation)operation;
                        result.AddLines( linesOperation.Points.Select( p => new PointF( p.X, p.Y ) ).ToArray() );
                        break;
                    case PathOperation.AddPath:
                        AddPathOperation pathOperation = (AddPathOperation)operation;
                        // A nested path is resolved through this same cache, so it is built first
                        // and then appended. Connect joins its first figure to the current figure.
                        result.AddPath( Get( pathOperation.AddingPath ), pathOperation.Connect );
                        break;
                    case PathOperation.AddPie:
                        AddPieOperation pieOperation = (AddPieOperation)operation;
                        result.AddPie( pieOperation.X, pieOperation.Y, pieOperation.Width, pieOperation.Height, pieOperation.StartAngle, pieOperation.SweepAngle );
                        break;
                    case PathOperation.AddPolygon:
                        AddPolygonOperation polygonOperation = (AddPolygonOperation)operation;
                        result.AddPolygon( polygonOperation.Points.Select( p => new PointF( p.X, p.Y ) ).ToArray() );
                        break;
                    case PathOperation.AddRectangle:
                        AddRectangleOperation rectangleOperation = (AddRectangleOperation)operation;
                        result.AddRectangle( new RectangleF( rectangleOperation.X, rectangleOperation.Y, rectangleOperation.Width, rectangleOperation.Height ) );
                        break;
                    case PathOperation.CloseFigure:
                        // Closes the current figure by joining its last point back to its first
                        // point.
                        result.CloseFigure();
                        break;
                    case PathOperation.StartFigure:
                        result.StartFigure();
                        break;
                    case PathOperation.Transform:
                        TransformOperation transformOperation = (TransformOperation)operation;
                        // Applies the affine matrix to every point added so far. Points added by
                        // later operations are not transformed.
                        result.Transform( new Matrix( transformOperation.M11, transformOperation.M12, transformOperation.M21, transformOperation.M22, transformOperation.Dx, transformOperation.Dy ) );
                        break;
                }
            }
        }

        /// <summary>
        /// Builds GDI+ string formats from remote format descriptions when the shared cache asks
        /// for one.
        /// </summary>
        private class CachedFormatSource : CacheBase<StringFormat, RemoteStringFormat>
        {
            protected override StringFormat Create( RemoteStringFormat arg )
            {
                return CreateFormatInternal( arg );
            }

            private static StringFormat CreateFormatInternal( RemoteStringFormat arg )
            {
                StringFormat create;

                // A value equal to RemoteStringFormat.Default maps to GenericDefault, and any
                // other value gets a new format with its fields cast onto GDI+ enums.
                if ( arg == RemoteStringFormat.Default )
                {
                    create = StringFormat.GenericDefault;
                }
                else
                {
                    create = new StringFormat
                    {
                        Alignment = (StringAlignment)arg.Alignment,
                        LineAlignment = (StringAlignment)arg.LineAlignment,
                        FormatFlags = (StringFormatFlags)arg.FormatFlags,
                        Trimming = (StringTrimming)arg.Trimming
                    };
                }

                // Every format returned, the default included, gains FitBlackBox and NoClip, so
                // glyphs may extend past the layout box and text is not clipped to it.
                create.FormatFlags |= StringFormatFlags.FitBlackBox | StringFormatFlags.NoClip;
                return create;
            }
        }

        /// <summary>
        /// Maps GDI+ GraphicsState objects to integer ids, so callers can refer to a saved state by
        /// number.
        /// </summary>
        private class GraphicsStateManager
        {
            private readonly Graphics _target;
            /// <summary>
            /// The dictionary doubles as the lock object, because Save and Restore may be called
            /// from different threads.
            /// </summary>
            private Dictionary<int, GraphicsState> _states = new Dictionary<int, GraphicsState>();
            private int nextId;

            public GraphicsStateManager( Graphics target )
            {
                _target = target;
            }

            public RemoteGraphicsState Save()
            {
                GraphicsState state = _target.Save();
                int id;
                lock ( _states )
                {
                    // Ids start at 0 and rise by one on each Save. With nothing removed, the map
                    // grows by one entry per Save for as long as the manager lives.
                    id = nextId++;
                    _states[ id ] = state;
                }
                return new RemoteGraphicsState( id );
            }

            public void Restore( RemoteGraphicsState gstate )
            {
                GraphicsState state;
                lock ( _states )
                {
                    // An id this manager never issued throws ArgumentException. A known id stays
                    // in the map, so it can be restored again later.
                    if ( !_states.TryGetValue( gstate.Id, out state ) )
                    {
                        throw new ArgumentException();
                    }
                }
                // The restore runs outside the lock, because only the dictionary needs guarding.
                _target.Restore( state );
            }
        }


        /// <summary>
        /// The caches are static, so pens, brushes, fonts, paths and formats are shared by every
        /// WinFormsGraphics instance.
        /// </summary>
        private static readonly CachedPenSource PenSource = new CachedPenSource();
        private static readonly CachedBrushSource BrushSource = new CachedBrushSource();
        public static readonly CachedFontSource FontSource = new CachedFontSource();
        public static readonly CachedPathSource PathSource = new CachedPathSource();
        private static readonly CachedFormatSource FormatSource = new CachedFormatSource();
        /// <summary>
        /// Records when the outlined-text path cache was last emptied. It starts at
        /// DateTime.MinValue, so the first outlined draw clears the cache at once.
        /// </summary>
        private static DateTime _cacheClear;

        /// <summary>
        /// Picks between the keyed outline path cache and the single reused _textPath in
        /// DrawStringInternal.
        /// </summary>
        public static bool UseCache { get; set; } = true;

        /// <summary>
        /// Bitmaps registered through PrepareBitmap, keyed by the id in each RemoteBitmapHandle and
        /// shared across instances.
        /// </summary>
        private static readonly ConcurrentDictionary<int, Image> _bitmaps = new ConcurrentDictionary<int, Image>();
        private static int _bmpId = 0;

        private readonly Graphics _graphics;
        private GraphicsStateManager _stateManager;
        /// <summary>
        /// Outlined text paths keyed by string, layout rectangle, family name, size, style bits and
        /// format, and emptied at most every ten seconds.
        /// </summary>
        private static readonly Dictionary<Tuple<string, RectangleF, string, float, int, StringFormat>, GraphicsPath> _cache = new Dictionary<Tuple<string, RectangleF, string, float, int, StringFormat>, GraphicsPath>();
        private static readonly GraphicsPath _textPath = new GraphicsPath();

        /// <summary>
        /// One call asks all five static sources to process their caches, and it affects every
        /// instance at once.
        /// </summary>
        public static void ProcessCaches()
        {
            PenSource.ProcessCache();
            BrushSource.ProcessCache();
            FontSource.ProcessCache();
            PathSource.ProcessCache();
            FormatSource.ProcessCache();
        }


        public WinFormsGraphics( Graphics graphics )
        {
            // Antialiasing for shapes and text is switched on in the Graphics passed in, so the
            // caller's object is changed too.
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            _graphics = graphics;
            _stateManager = new GraphicsStateManager( _graphics );
        }

        public WinFormsGraphics( PaintEventArgs e ) : this( e.Graphics )
        {
            // Stores the paint event's clip rectangle for callers to read.
            ClipRectangle = e.ClipRectangle;
        }

        /// <summary>
        /// Only this constructor sets _bitmap, Width and Height. Instances wrapping a foreign
        /// Graphics keep width and height at 0 and cannot serve as an image source.
        /// </summary>
        private WinFormsGraphics( Bitmap bitmap ) : this( Graphics.FromImage( bitmap ) )
        {
            _bitmap = bitmap;
            Width = _bitmap.Width;
            Height = _bitmap.Height;
        }

        public int Width { get; }

        public int Height { get; }

        public Rectangle ClipRectangle { get; set; }

        public CompositingMode CompositingMode
        {
            get { return _graphics.CompositingMode; }
            set { _graphics.CompositingMode = value; }
        }

        public CompositingQuality CompositingQuality
        {
            get { return _graphics.CompositingQuality; }
            set { _graphics.CompositingQuality = value; }
        }

        public InterpolationMode InterpolationMode
        {
            get { return _graphics.InterpolationMode; }
            set { _graphics.InterpolationMode = value; }
        }

        public PixelOffsetMode PixelOffsetMode
        {
            get { return _graphics.PixelOffsetMode; }
            set { _graphics.PixelOffsetMode = value; }
        }

        public SmoothingMode SmoothingMode
        {
            get { return _graphics.SmoothingMode; }
            set { _graphics.SmoothingMode = value; }
        }

        public Matrix3x2 Transform
        {
            // Each get converts the Graphics matrix into a Matrix3x2 and each set converts back,
            // through the ToMatrix3x2 and ToMatrix helpers.
            get { return _graphics.Transform.ToMatrix3x2(); }
            set { _graphics.Transform = value.ToMatrix(); }
        }

        public void Clear( RemoteColor color )
        {
            _graphics.Clear( System.Drawing.Color.FromArgb( color.Color ) );
        }

        public void DrawArc( RemotePen pen, float x, float y, float width, float height, float startAngle, float sweepAngle )
        {
            Pen p = PenSource.Get( pen );

            _graphics.DrawArc( p, x, y, width, height, startAngle, sweepAngle );
        }

        public void DrawCurve( RemotePen pen, RemotePoint[] points, float tension )
        {
            Pen p = PenSource.Get( pen );

            _graphics.DrawCurve( p, points.Select( point => new PointF( point.X, point.Y ) ).ToArray(), tension );
        }

        public void DrawEllipse( RemotePen pen, float x, float y, float width, float height )
        {
            Pen p = PenSource.Get( pen );

            _graphics.DrawEllipse( p, x, y, width, height );
        }

        public void DrawImage( RemoteBitmapHandle image, Rectangle destRect, int srcX, int srcY, int srcWidth, int srcHeight, RemoteGraphicsUnit srcUnit, float brightness )
        {
            // Draws a source rectangle of the registered bitmap, measured in srcUnit, into
            // destRect, with colours scaled by the brightness factor.
            _graphics.DrawImage( GetBitmap( image ), destRect, srcX, srcY, srcWidth, srcHeight, (GraphicsUnit)srcUnit, GetBrightness( brightness ) );
        }

        /// <summary>
        /// Builds a colour matrix that multiplies red, green and blue by br and leaves alpha
        /// unchanged. For example, br = 0.5 turns a pixel of (200, 100, 40) into (100, 50, 20), and
        /// br = 1 leaves the image as it is.
        /// </summary>
        private System.Drawing.Imaging.ImageAttributes GetBrightness( float br )
        {
            float b = br;
            System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix(
                            new [] {
                                new[] { b, 0f, 0f, 0f, 0 },
                                new[] { 0f, b, 0f, 0f, 0 },
                                new[] { 0f, 0f, b, 0f, 0 },
                                new[] { 0f, 0f, 0f, 1f, 0 },
                                new[] { 0f, 0f, 0f, 0f, 1f },
                            });

            System.Drawing.Imaging.ImageAttributes ia = new System.Drawing.Imaging.ImageAttributes();
            ia.SetColorMatrix( cm );
            return ia;
        }

        public void DrawImage( RemoteBitmapHandle image, Rectangle destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit )
        {
            _graphics.DrawImage( GetBitmap( image ), destRect, srcRect, (GraphicsUnit)srcUnit );
        }

        public void DrawImage( RemoteBitmapHandle image, float x, float y )
        {
            _graphics.DrawImage( GetBitmap( image ), x, y );
        }

        public void DrawImage( RemoteBitmapHandle image, float x, float y, float brightness )
        {
            var bitmap = GetBitmap( image );
            // The position is truncated to whole pixels, and the whole bitmap is drawn at its own
            // pixel size so the brightness attributes can apply.
            _graphics.DrawImage( bitmap, new Rectangle( (int)x, (int)y, bitmap.Width, bitmap.Height ), 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, GetBrightness( brightness ) );
        }

        public void DrawImage( RemoteBitmapHandle image, int x, int y, int width, int height )
        {
            _graphics.DrawImage( GetBitmap( image ), x, y, width, height );
        }

        public void DrawImage( RemoteBitmapHandle image, Rectangle destRect, float srcX, float srcY, float srcWidth, float srcHeight, RemoteGraphicsUnit srcUnit )
        {
            _graphics.DrawImage( GetBitmap( image ), destRect, srcX, srcY, srcWidth, srcHeight, (GraphicsUnit)srcUnit );
        }

        public void DrawImage( RemoteBitmapHandle image, RectangleF destRect, RectangleF srcRect, RemoteGraphicsUnit srcUnit )
        {
            _graphics.DrawImage( GetBitmap( image ), destRect, srcRect, (GraphicsUnit)srcUnit );
        }

        public void DrawLine( RemotePen pen, float x1, float y1, float x2, float y2 )
        {
            Pen p = PenSource.Get( pen );

            _graphics.DrawLine( p, x1, y1, x2, y2 );
        }

        public void DrawLines( RemotePen pen, RemotePoint[] points )
        {
            Pen p = PenSource.Get( pen );

            _graphics.DrawLines( p, points.Select( point => new PointF( point.X, point.Y ) ).ToArray() );
        }

        public void DrawPath( RemotePen pen, RemoteGraphicsPath path )
        {
            Pen p = PenSource.Get( pen );
            GraphicsPath gp = PathSource.Get( path );

            _graphics.DrawPath( p, gp );
        }

        public void DrawPolygon( RemotePen pen, RemotePoint[] points )
        {
            Pen p = PenSource.Get( pen );

            _graphics.DrawPolygon( p, points.Select( point => new PointF( point.X, point.Y ) ).ToArray() );
        }

        public void DrawRectangle( RemotePen pen, float x, float y, float width, float height )
        {
            Pen p = PenSource.Get( pen );

            _graphics.DrawRectangle( p, x, y, width, height );
        }

        /// <summary>
        /// Resolves the remote brush, font and format through the shared caches, then draws either
        /// plain or outlined text.
        /// </summary>
        public void DrawString( string s, RemoteFont font, RemoteBrush brush, RectangleF layoutRectangle, RemoteStringFormat format, bool outline )
        {
            var b = BrushSource.Get( brush );
            var f = FontSource.Get( font );
            var frm = FormatSource.Get( format );

            DrawStringInternal( s, f, b, layoutRectangle, frm, outline );
        }

        private void DrawStringInternal( string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format, bool outline )
        {
            lock ( _cache )
            {
                // The time check and clear run under the cache lock, so no thread can read a path
                // from the cache while it is being emptied.
                if ( (DateTime.Now - _cacheClear).TotalSeconds > 10 )
                {
                    _cacheClear = DateTime.Now;
                    _cache.Clear();
                }
            }

            if ( outline )
            {
                // The rectangle is shifted before the cache key is built, so cached keys hold the
                // shifted rectangle.
                layoutRectangle.X -= 0.1f;
                layoutRectangle.Y -= 0.15f;
                // The whole build-and-draw sequence runs under the static lock, so outlined text
                // from every instance is drawn one string at a time.
                lock ( _cache )
                {
                    GraphicsPath path;

                    if ( UseCache )
                    {
                        // The key holds the text, the shifted layout rectangle, the font family, size
                        // and style, and the format.
                        var key = Tuple.Create( s, layoutRectangle, font.FontFamily.Name, font.Size, GetFontStyle( font ), format );

                        // On a miss, the glyph outlines are built with the font's family, style
                        // bits and size in the shifted rectangle, then stored under the key.
                        if ( !_cache.ContainsKey( key ) )
                        {
                            path = new GraphicsPath();
                            path.AddString( s, font.FontFamily, GetFontStyle( font ), font.Size, layoutRectangle, format );
                            _cache[ key ] = path;
                        }
                        else
                        {
                            path = _cache[ key ];
                        }
                    }
                    else
                    {
                        // With caching off, one static path is reset and refilled on each call; the
                        // lock keeps two concurrent outlined strings from sharing it.
                        path = _textPath;
                        path.Reset();
                        path.AddString( s, font.FontFamily, GetFontStyle( font ), font.Size, layoutRectangle, format );
                    }

                    // The black 0.3-wide stroke is drawn first, and then the fill covers the inner
                    // half of that stroke, so a thin dark edge shows around each glyph.
                    using ( Pen pen = new Pen( System.Drawing.Color.Black, 0.3f ) )
                    {
                        _graphics.DrawPath( pen, path );
                    }

                    _graphics.FillPath( brush, path );
                }
            }
            else
            {
                _graphics.DrawString( s, font, brush, layoutRectangle, format );
            }
        }

        /// <summary>
        /// Rebuilds the style bits from the font's four flags. A bold italic font, for example,
        /// gives Bold | Italic = 1 | 2 = 3, which is used in both the cache key and AddString.
        /// </summary>
        private int GetFontStyle( Font font )
        {
            FontStyle style = FontStyle.Regular;

            if ( font.Bold )
            {
                style |= FontStyle.Bold;
            }

            if ( font.Italic )
            {
                style |= FontStyle.Italic;
            }

            if ( font.Strikeout )
            {
                style |= FontStyle.Strikeout;
            }

            if ( font.Underline )
            {
                style |= FontStyle.Underline;
            }

            return (int)style;
        }

        public void FillEllipse( RemoteBrush brush, float x, float y, float width, float height )
        {
            Brush b = BrushSource.Get( brush );

            _graphics.FillEllipse( b, x, y, width, height );
        }

        public void FillPath( RemoteBrush brush, RemoteGraphicsPath path )
        {
            Brush b = BrushSource.Get( brush );
            GraphicsPath p = PathSource.Get( path );

            _graphics.FillPath( b, p );
        }

        public void FillPie( RemoteBrush brush, float x, float y, float width, float height, float startAngle, float sweepAngle )
        {
            Brush b = BrushSource.Get( brush );

            _graphics.FillPie( b, x, y, width, height, startAngle, sweepAngle );
        }

        public void FillPolygon( RemoteBrush brush, RemotePoint[] points )
        {
            Brush b = BrushSource.Get( brush );

            _graphics.FillPolygon( b, points.Select( p => new PointF( p.X, p.Y ) ).ToArray() );
        }

        public void FillRectangle( RemoteBrush brush, float x, float y, float width, float height )
        {
            Brush b = BrushSource.Get( brush );

            _graphics.FillRectangle( b, x, y, width, height );
        }

        /// <summary>
        /// Returns whether any part of the rectangle falls within the current visible clip region.
        /// </summary>
        public bool IsVisible( float x, float y, float width, float height )
        {
            return _graphics.IsVisible( x, y, width, height );
        }

        public RemoteSize MeasureString( string text, RemoteFont font, RemoteStringFormat format )
        {
            Font f = FontSource.Get( font );

            // Measuring from PointF.Empty gives no layout width, so the text is measured without
            // wrapping, with the flags from the cached format.
            SizeF result = _graphics.MeasureString( text, f, PointF.Empty, FormatSource.Get( format ) );
            return new RemoteSize( result.Width, result.Height );
        }

        public void ResetClip()
        {
            _graphics.ResetClip();
        }

        public void ResetTransform()
        {
            _graphics.ResetTransform();
        }

        /// <summary>
        /// Only ids returned by this instance's Save are valid, because each instance has its own
        /// state manager.
        /// </summary>
        public void Restore( RemoteGraphicsState gstate )
        {
            _stateManager.Restore( gstate );
        }

        public void RotateTransform( float angle )
        {
            _graphics.RotateTransform( angle );
        }

        public RemoteGraphicsState Save()
        {
            return _stateManager.Save();
        }

        public void ScaleTransform( float sx, float sy )
        {
            _graphics.ScaleTransform( sx, sy );
        }

        public void SetClip( Rectangle rect, RemoteCombineMode combineMode )
        {
            // The combine mode is cast numerically onto GDI+ CombineMode, which decides how the
            // rectangle merges with the current clip.
            _graphics.SetClip( rect, (CombineMode)combineMode );
        }

        public void SetClip( RectangleF rect, RemoteCombineMode combineMode )
        {
            _graphics.SetClip( rect, (CombineMode)combineMode );
        }

        public void SetClip( RemoteGraphicsPath path, RemoteCombineMode combineMode )
        {
            // The path comes from the shared path cache and is combined with the current clip
            // using the given mode.
            GraphicsPath p = PathSource.Get( path );
            _graphics.SetClip( p, (CombineMode)combineMode );
        }

        public void TranslateTransform( float dx, float dy )
        {
            _graphics.TranslateTransform( dx, dy );
        }
        public float GetFontHeight(RemoteFont font)
        {
            // The height is computed for the wrapped Graphics, so it follows that Graphics' page
            // unit and resolution.
            return ((Font)FontSource.Get(font)).GetHeight(this._graphics);
        }

        public RectangleF MeasureCharacterRanges(string text, RemoteFont font, RectangleF layoutRect, RemoteStringFormat stringFormat)
        {
            var f = (Font)FontSource.Get(font);
            var frm = (StringFormat)FormatSource.Get(stringFormat);
            // One range spans the whole text, so the single region returned bounds the entire
            // laid-out string.
            frm.SetMeasurableCharacterRanges(new[] { new CharacterRange(0, text.Length) });

            var ranges = _graphics.MeasureCharacterRanges(text, f, layoutRect, frm);
            // Converts the measured region for the one range into a rectangle in the wrapped
            // Graphics' coordinates.
            return ranges[0].GetBounds(_graphics);
        }

        public void BeginControl( Rectangle bounds )
        {
        }

        public void EndControl()
        {
        }

        private GraphicsState _beginState;

        /// <summary>
        /// Takes the monitor on this instance and saves the graphics state. EndDraw must be called
        /// on the same thread to restore the state and release the monitor.
        /// </summary>
        public void BeginDraw()
        {
            // This is the same lock that DrawImage takes on a source render target, so copying
            // from this instance waits while another thread is inside a BeginDraw/EndDraw pass on
            // it.
            Monitor.Enter( this );
            _beginState = _graphics.Save();
        }

        public void EndDraw()
        {
            // Undoes every transform, clip and quality setting changed during the pass before the
            // lock is released.
            _graphics.Restore( _beginState );
            Monitor.Exit( this );
        }

        /// <summary>
        /// Ids come from an atomic counter starting at 1, so concurrent registrations each get a
        /// distinct handle. The table holds the bitmap until DisposeBitmap is called.
        /// </summary>
        public RemoteBitmapHandle PrepareBitmap( Bitmap image )
        {
            int id = Interlocked.Increment( ref _bmpId );
            _bitmaps[ id ] = image;

            return new RemoteBitmapHandle( id );
        }

        public void DisposeBitmap( RemoteBitmapHandle handle )
        {
            Image image;
            // An unknown or already removed handle is ignored. A found image is removed from the
            // table and then disposed.
            if ( _bitmaps.TryRemove( handle.Handle, out image ) )
            {
                image.Dispose();
            }
        }

        /// <summary>
        /// The destination rectangle is truncated to whole pixels, and the source rectangle is
        /// scaled into it with the brightness matrix applied.
        /// </summary>
        public void DrawImage(IWinFormsGraphics image, float dstX, float dstY, float dstWidth, float dstHeight, float srcX, float srcY, float srcWidth, float srcHeight, RemoteGraphicsUnit srcUnit, float brightness)
        {
            // Locking the source render target blocks while another thread holds it between
            // BeginDraw and EndDraw. Monitor is reentrant, so the thread drawing that pass can
            // still enter.
            lock (image)
            {
                _graphics.DrawImage(GetBitmap(image), new Rectangle((int)dstX, (int)dstY, (int)dstWidth, (int)dstHeight), srcX, srcY, srcWidth, srcHeight, (GraphicsUnit)srcUnit, GetBrightness(brightness));
            }
        }

        public void DrawImage(IWinFormsGraphics image, float x, float y )
        {
            lock ( image )
            {
                _graphics.DrawImage( GetBitmap( image ), x, y );
            }
        }

        Image GetBitmap( RemoteBitmapHandle handle )
        {
            // An id that was never registered or has already been disposed makes the indexer throw
            // KeyNotFoundException.
            return _bitmaps[ handle.Handle ];
        }

        Bitmap GetBitmap( IWinFormsGraphics src )
        {
            // Only a WinFormsGraphics created around its own bitmap, as GetBitmapRT creates, can
            // be drawn from. Any other source throws InvalidOperationException.
            WinFormsGraphics graphics = src as WinFormsGraphics;

            if ( !( src is WinFormsGraphics ) )
            {
                throw new InvalidOperationException();
            }

            if ( graphics._bitmap == null )
            {
                throw new InvalidOperationException();
            }

            return graphics._bitmap;
        }

        public IWinFormsGraphics GetBitmapRT( int width, int height )
        {
            // Creates a new bitmap-backed instance that owns the bitmap and a Graphics made from
            // it. Disposing the instance releases both.
            return new WinFormsGraphics( new Bitmap( width, height ) );
        }

        public bool IsCompatible( IWinFormsGraphics graphics )
        {
            // everything is compatible
            return true;
        }

        private Bitmap _bitmap;

        /// <summary>
        /// Disposes the wrapped Graphics, and the bitmap when this instance created one.
        /// </summary>
        public void Dispose()
        {
            if ( _graphics != null )
            {
                _graphics.Dispose();
            }

            if ( _bitmap != null )
            {
                _bitmap.Dispose();
            }
        }
    }
}
