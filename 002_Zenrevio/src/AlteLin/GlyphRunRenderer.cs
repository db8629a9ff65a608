namespace AlteLin
{
    /// <summary>
    /// Turns DirectWrite layout callbacks into Direct2D geometry rather than drawn pixels. It also
    /// answers the pixel-snapping queries, so layout calls back into this class while text is
    /// drawn.
    /// </summary>
    internal class GlyphRunRenderer : SharpDX.CallbackBase, SharpDX.DirectWrite.TextRenderer, SharpDX.DirectWrite.PixelSnapping
    {
        /// <summary>
        /// Set once in the constructor and never replaced.
        /// </summary>
        readonly SharpDX.Direct2D1.Factory _factory;
        public GlyphRunRenderer(SharpDX.Direct2D1.Factory factory)
        {
            _factory = factory;
        }
        /// <summary>
        /// Created with the renderer and never reassigned; only its contents can change.
        /// </summary>
        readonly System.Collections.Generic.List<SharpDX.Direct2D1.Geometry> _geometries = new System.Collections.Generic.List<SharpDX.Direct2D1.Geometry>();

        public SharpDX.Result DrawGlyphRun(object clientDrawingContext, float baselineOriginX, float baselineOriginY, SharpDX.Direct2D1.MeasuringMode measuringMode, SharpDX.DirectWrite.GlyphRun glyphRun, SharpDX.DirectWrite.GlyphRunDescription glyphRunDescription, SharpDX.ComObject clientDrawingEffect)
        {
            // The body is looked up as a delegate on every call and gets this instance first. The
            // catch rethrows as is, so callers see the original exception and stack.
            try { return ((GlyphRunDrawHandler)Module1.Invoke.Invoke(15660))(this, clientDrawingContext, baselineOriginX, baselineOriginY, measuringMode, glyphRun, glyphRunDescription, clientDrawingEffect); } catch { throw; }
        }
        delegate SharpDX.Result GlyphRunDrawHandler(GlyphRunRenderer renderer, object clientDrawingContext, float baselineOriginX, float baselineOriginY, SharpDX.Direct2D1.MeasuringMode measuringMode, SharpDX.DirectWrite.GlyphRun glyphRun, SharpDX.DirectWrite.GlyphRunDescription glyphRunDescription, SharpDX.ComObject clientDrawingEffect);
        /// <summary>
        /// Same parameters as DrawGlyphRun but its own handler; keep both delegate signatures in
        /// step with the interface method.
        /// </summary>
        public SharpDX.Result DrawGlyphRunCore(object clientDrawingContext, float baselineOriginX, float baselineOriginY, SharpDX.Direct2D1.MeasuringMode measuringMode, SharpDX.DirectWrite.GlyphRun glyphRun, SharpDX.DirectWrite.GlyphRunDescription glyphRunDescription, SharpDX.ComObject clientDrawingEffect)
        {
            try { return ((GlyphRunEffectHandler)Module1.Invoke.Invoke(15661))(this, clientDrawingContext, baselineOriginX, baselineOriginY, measuringMode, glyphRun, glyphRunDescription, clientDrawingEffect); } catch { throw; }
        }
        delegate SharpDX.Result GlyphRunEffectHandler(GlyphRunRenderer renderer, object clientDrawingContext, float baselineOriginX, float baselineOriginY, SharpDX.Direct2D1.MeasuringMode measuringMode, SharpDX.DirectWrite.GlyphRun glyphRun, SharpDX.DirectWrite.GlyphRunDescription glyphRunDescription, SharpDX.ComObject clientDrawingEffect);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SharpDX.Result DrawInlineObject(object clientDrawingContext, float originX, float originY, SharpDX.DirectWrite.InlineObject inlineObject, bool isSideways, bool isRightToLeft, SharpDX.ComObject clientDrawingEffect)
        {
            // A default Result is code zero, which means success. Inline objects add nothing, yet
            // layout carries on.
            return new SharpDX.Result();
        }

        public SharpDX.Result DrawStrikethrough(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref SharpDX.DirectWrite.Strikethrough strikethrough, SharpDX.ComObject clientDrawingEffect)
        {
            try { return ((StrikethroughDrawHandler)Module1.Invoke.Invoke(15662))(this, clientDrawingContext, baselineOriginX, baselineOriginY, ref strikethrough, clientDrawingEffect); } catch { throw; }
        }
        delegate SharpDX.Result StrikethroughDrawHandler(GlyphRunRenderer renderer, object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref SharpDX.DirectWrite.Strikethrough strikethrough, SharpDX.ComObject clientDrawingEffect);

        public SharpDX.Result DrawUnderline(object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref SharpDX.DirectWrite.Underline underline, SharpDX.ComObject clientDrawingEffect)
        {
            try { return ((UnderlineDrawHandler)Module1.Invoke.Invoke(15663))(this, clientDrawingContext, baselineOriginX, baselineOriginY, ref underline, clientDrawingEffect); } catch { throw; }
        }
        delegate SharpDX.Result UnderlineDrawHandler(GlyphRunRenderer renderer, object clientDrawingContext, float baselineOriginX, float baselineOriginY, ref SharpDX.DirectWrite.Underline underline, SharpDX.ComObject clientDrawingEffect);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float GetPixelsPerDip(object clientDrawingContext)
        {
            // One pixel per DIP, so glyph coordinates stay in DIPs with no DPI scaling.
            return 1;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsPixelSnappingDisabled(object clientDrawingContext)
        {
            // With snapping off, outlines keep fractional baseline positions instead of being
            // rounded to whole pixels.
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        SharpDX.Mathematics.Interop.RawMatrix3x2 SharpDX.DirectWrite.PixelSnapping.GetCurrentTransform(object clientDrawingContext)
        {
            // Identity means DirectWrite assumes no scale or rotation when placing glyphs. Any
            // transform has to be applied to the resulting geometry afterwards.
            return SharpDX.Matrix3x2.Identity;
        }

        public SharpDX.Direct2D1.Geometry GetGeometry()
        {
            try { return ((GeometryProvider)Module1.Invoke.Invoke(15664))(this); } catch { throw; }
        }
        delegate SharpDX.Direct2D1.Geometry GeometryProvider(GlyphRunRenderer renderer);

        /// <summary>
        /// disposing is true from Dispose() and false from a finalizer; the flag is passed through
        /// unchanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try { ((DisposeHandler)Module1.Invoke.Invoke(15665))(this, disposing); } catch { throw; }
        }
        delegate void DisposeHandler(GlyphRunRenderer renderer, bool disposing);
    }
}
