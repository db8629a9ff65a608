/*
 * Builds two Windows Forms controls, an instrument panel and a map view, out of positioned
 * elements kept in a list on their shared base class InteractiveControl. InstrumentPanel fills
 * that list in its constructor with option buttons, needle elements and two toggle buttons, each
 * tied to an FcuPanel and a side number; MapView picks one of two layout builders from a flag.
 * Except for the constructors and MarkUpdated, each method body fetches a delegate from
 * Module1.Invoke.Invoke by a numeric key, casts it to a delegate type declared beside the method,
 * and calls it with the control and the method's arguments. BitmapElement draws the same way from
 * its own cut-out copy of a bitmap.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FlightDataBridge
{
    /// <summary>
    /// Panel for one side, given by the side number, whose controls are all added to the inherited
    /// elements list when it is built.
    /// </summary>
    class InstrumentPanel : InteractiveControl
    {
        FcuPanel fcuPanel;
        int side;
        /// <summary>
        /// Needle fields are kept so the constructor can call Setup and SetHotspots on some of them
        /// after adding them to the list.
        /// </summary>
        NeedleElement rightSelectorKnob;
        NeedleElement leftSelectorKnob;
        NeedleElement increaseKnob;
        NeedleElement reduceKnob;
        NeedleElement zoomKnob;
        NeedleElement visibilityKnob;
        ToggleButton leftToggle;
        ToggleButton rightToggle;

        public InstrumentPanel(FcuPanel panel, int side)
        {
            fcuPanel = panel;
            this.side = side;

            // Double buffering cuts flicker when the stretched background and the many elements
            // are repainted.
            DoubleBuffered = true;
            BackgroundImage = PanelResources.PanelBackground;
            BackgroundImageLayout = ImageLayout.Stretch;

            // One status bitmap is read once and shared by every needle and toggle below; each
            // takes its own source rectangle from it.
            Bitmap bitmap = PanelResources.StatusBitmap;



            // Each option button gets the same panel and side plus an x, y position; the list
            // order follows the order of these Add calls.
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.FPV, side, 214, 69));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Meters, side, 309, 69));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Wxr, side, 60, 250));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Stations, side, 128, 250));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Waypoints, side, 197, 250));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Airports, side, 264, 250));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Data, side, 335, 250));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Pos, side, 405, 250));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Terrain, side, 471, 250));
                    
            // The zoom and visibility needles use the same source rectangle and numeric arguments
            // and differ only in position and callback.
            elements.Add(zoomKnob = new NeedleElement(bitmap, new Rectangle(56, 14, 88, 88), 101, 94, SetZoom, 80f, 320f, 2));
            // Setup and then SetHotspots are called only on these two needles, each given one
            // hotspot rectangle.
            zoomKnob.Setup();
            zoomKnob.SetHotspots(new Rectangle[] { new Rectangle(25, 7, 151, 44) });
            elements.Add(visibilityKnob = new NeedleElement(bitmap, new Rectangle(56, 14, 88, 88), 409, 94, ToggleVisibility, 80f, 320f, 2));
            visibilityKnob.Setup();
            visibilityKnob.SetHotspots(new Rectangle[] { new Rectangle(354, 12, 125, 44) });
            // Each needle is handed one of this class's int-delta methods as its callback, here
            // SelectMode.
            elements.Add(leftSelectorKnob = new NeedleElement(bitmap, new Rectangle(64, 122, 78, 78), 195, 186, SelectMode, 40f, 300f, 4));
            // This option button sits at the same 195, 186 position as the left selector needle;
            // the right pair is offset by one pixel (322 against 323).
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Zoom, side, 195, 186));
            elements.Add(rightSelectorKnob = new NeedleElement(bitmap, new Rectangle(156, 122, 78, 78), 322, 186, AdjustRange, 30f, 270f, 8));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Traffic, side, 323, 186));
            // The increase and reduce needles take no extra numeric arguments and share their
            // positions with the MinimumsReset and Std option buttons.
            elements.Add(increaseKnob = new NeedleElement(bitmap, new Rectangle(154, 18, 78, 78), 101, 93, IncreaseValue));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.MinimumsReset, side, 101, 93));
            elements.Add(reduceKnob = new NeedleElement(bitmap, new Rectangle(342, 18, 78, 78), 409, 93, ReduceValue));
            elements.Add(new OptionButton(panel, FcuPanel.NavDisplayOption.Std, side, 409, 93));

            // Both toggles use identical source rectangles; they differ only in index 0 or 1 and x
            // position 44 or 487.
            elements.Add(leftToggle = new ToggleButton(bitmap, new Rectangle(445, 35, 24, 40), new Rectangle(480, 49, 30, 29), 0, side, panel, 44, 171));
            elements.Add(rightToggle = new ToggleButton(bitmap, new Rectangle(445, 35, 24, 40), new Rectangle(480, 49, 30, 29), 1, side, panel, 487, 171));
        }

        delegate void RefreshHandler(InstrumentPanel panel);
        /// <summary>
        /// Goes through the delegate keyed 608 with this panel as its only argument.
        /// </summary>
        internal void RefreshDisplay()
        {
            // The bare throw rethrows with the original stack trace, so the try/catch changes
            // nothing for callers; every wrapper here does the same.
            try
            {
                ((RefreshHandler)Module1.Invoke.Invoke(608))(this);
            }
            catch
            {
                throw;
            }
        }

        delegate void SelectHandler(
            InstrumentPanel panel,
            int delta
        );

        /// <summary>
        /// Callback of leftSelectorKnob; the delta from the needle is forwarded as is.
        /// </summary>
        void SelectMode(int delta)
        {
            try
            {
                ((SelectHandler)Module1.Invoke.Invoke(609))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void AdjustHandler(
            InstrumentPanel panel,
            int delta
        );

        /// <summary>
        /// Callback of rightSelectorKnob.
        /// </summary>
        void AdjustRange(int delta)
        {
            try
            {
                ((AdjustHandler)Module1.Invoke.Invoke(610))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void PaintHandler(
            InstrumentPanel panel,
            PaintEventArgs e
        );
        /// <summary>
        /// base.OnPaint is not called in this body; all painting is left to the looked-up delegate.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                ((PaintHandler)Module1.Invoke.Invoke(611))(this, e);
            }
            catch
            {
                throw;
            }
        }

        delegate void ReduceValueHandler(InstrumentPanel panel, int delta);
        /// <summary>
        /// Callback of reduceKnob.
        /// </summary>
        protected void ReduceValue(int delta)
        {
            try
            {
                ((ReduceValueHandler)Module1.Invoke.Invoke(612))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void IncreaseValueHandler(InstrumentPanel panel, int delta);
        /// <summary>
        /// Callback of increaseKnob.
        /// </summary>
        protected void IncreaseValue(int delta)
        {
            try
            {
                ((IncreaseValueHandler)Module1.Invoke.Invoke(613))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void SetZoomHandler(InstrumentPanel panel, int delta);
        /// <summary>
        /// Callback of zoomKnob.
        /// </summary>
        protected void SetZoom(int delta)
        {
            try
            {
                ((SetZoomHandler)Module1.Invoke.Invoke(614))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void ToggleVisibilityHandler(InstrumentPanel panel, int delta);
        /// <summary>
        /// Callback of visibilityKnob.
        /// </summary>
        protected void ToggleVisibility(int delta)
        {
            try
            {
                ((ToggleVisibilityHandler)Module1.Invoke.Invoke(615))(this, delta);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Element that shows a fixed piece of a larger bitmap at a position passed to the MapElement
    /// base.
    /// </summary>
    class BitmapElement : MapElement
    {
        Bitmap bitmap;
        /// <summary>
        /// Internal so code outside the class can set it.
        /// </summary>
        internal bool isActive;
        FcuPanel fcuPanel;

        internal BitmapElement(Bitmap source, Rectangle region, int x, int y, FcuPanel panel)
        : base(x, y)
        {
            // Bitmap.Clone makes a new bitmap of just the region in the source's pixel format, so
            // the region must lie within the source and the element holds its own copy.
            bitmap = source.Clone(region, source.PixelFormat);
            fcuPanel = panel;
        }

        delegate void DrawHandler(BitmapElement element, Graphics g);
        internal override void Draw(Graphics g)
        {
            try
            {
                ((DrawHandler)Module1.Invoke.Invoke(616))(this, g);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Base for both controls: it owns the element list, scale factors, a repeat timer and the
    /// mouse overrides that feed input to the elements.
    /// </summary>
    class InteractiveControl : UserControl
    {
        internal float scaleX;
        internal float scaleY;
        /// <summary>
        /// Subclasses fill this in their constructors; the list is created at field init, so it
        /// exists before any subclass constructor body runs.
        /// </summary>
        internal List<MapElement> elements = new List<MapElement>();
        MapElement activeElement;
        System.Windows.Forms.Timer repeatTimer;
        int repeatCount;
        /// <summary>
        /// Kept with repeatCount as state for the timer and mouse handlers.
        /// </summary>
        DateTime lastTick;

        internal InteractiveControl()
        {
            // A Forms timer starts disabled, so Tick fires only after something enables it; ticks
            // arrive on the UI thread.
            repeatTimer = new System.Windows.Forms.Timer();
            repeatTimer.Tick += new EventHandler(TimerTick);
        }

        delegate void TimerTickHandler(InteractiveControl control, object sender, EventArgs e);
        /// <summary>
        /// Wired to repeatTimer.Tick in the constructor.
        /// </summary>
        void TimerTick(object sender, EventArgs e)
        {
            try
            {
                ((TimerTickHandler)Module1.Invoke.Invoke(617))(this, sender, e);
            }
            catch
            {
                throw;
            }
        }

        delegate void MouseMoveHandler(InteractiveControl control, MouseEventArgs e);
        /// <summary>
        /// Mouse move, down, up and wheel each pass the control and the event args to their own
        /// keyed delegate.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                ((MouseMoveHandler)Module1.Invoke.Invoke(618))(this, e);
            }
            catch
            {
                throw;
            }
        }

        delegate void MouseDownHandler(InteractiveControl control, MouseEventArgs e);
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                ((MouseDownHandler)Module1.Invoke.Invoke(619))(this, e);
            }
            catch
            {
                throw;
            }
        }

        delegate void MouseUpHandler(InteractiveControl control, MouseEventArgs e);
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                ((MouseUpHandler)Module1.Invoke.Invoke(620))(this, e);
            }
            catch
            {
                throw;
            }
        }

        delegate void MouseWheelHandler(InteractiveControl control, MouseEventArgs e);
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            try
            {
                ((MouseWheelHandler)Module1.Invoke.Invoke(621))(this, e);
            }
            catch
            {
                throw;
            }
        }
    }

    /// <summary>
    /// Second control, built from an McpPanelCallback, holding indicators, readouts, a pitch needle
    /// and three lamp elements.
    /// </summary>
    class MapView : InteractiveControl
    {
        FcuPanel fcuPanel;
        Renderer renderer;
        Indicator altitudeValue;
        Indicator verticalSpeedValue;
        Indicator speedValue;
        Indicator bearingValue;
        Indicator headingValue;
        Indicator courseValue;
        Readout vorLocReadout;
        Readout modeReadout;
        Readout statusReadout;
        NeedleElement pitchNeedle;
        BitmapElement leftLamp;
        BitmapElement centerLamp;
        BitmapElement rightLamp;
        /// <summary>
        /// Shared with the constructor's caller; MarkUpdated writes its lastUpdateTime.
        /// </summary>
        McpPanelCallback callback;
        /// <summary>
        /// Internal so other code can read or set it.
        /// </summary>
        internal bool isDirty;

        /// <summary>
        /// Same shape as the Apply methods below and the InstrumentPanel needle callbacks: one int
        /// delta, no result.
        /// </summary>
        internal delegate void ValueChangedHandler(int delta);

        /// <summary>
        /// The FcuPanel comes from the callback, so callback must not be null.
        /// </summary>
        public MapView(McpPanelCallback callback, bool alternateLayout)
        {
            DoubleBuffered = true;
            fcuPanel = callback.fcuPanel;
            this.callback = callback;
            Bitmap bitmap = PanelResources.StatusBitmap;

            // Only one of the two builders runs, chosen by the flag.
            if (alternateLayout)
                BuildAlternateLayout(bitmap);
            else
                BuildStandardLayout(bitmap);
        }

        delegate void DrawMapHandler(MapView view, Bitmap bitmap);
        void BuildStandardLayout(Bitmap bitmap)
        {
            try
            {
                ((DrawMapHandler)Module1.Invoke.Invoke(622))(this, bitmap);
            }
            catch
            {
                throw;
            }
        }

        delegate void DrawOverlayHandler(MapView view, Bitmap bitmap);
        void BuildAlternateLayout(Bitmap bitmap)
        {
            try
            {
                ((DrawOverlayHandler)Module1.Invoke.Invoke(623))(this, bitmap);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// NoInlining keeps this as a separate method call rather than letting the JIT merge it
        /// into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void MarkUpdated()
        {
            // DateTime.Now gives local time, not UTC.
            callback.lastUpdateTime = DateTime.Now;
        }

        delegate void ApplyRangeHandler(
            MapView view,
            int delta
        );
        /// <summary>
        /// ApplyRange, ApplyHeading, ApplyAltitude, ApplySpeed, ApplyBearing, ApplyCourse and
        /// ApplyPitch each pass this view and the delta to their own keyed delegate, 624 through
        /// 630.
        /// </summary>
        protected void ApplyRange(int delta)
        {
            try
            {
                ((ApplyRangeHandler)Module1.Invoke.Invoke(624))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void ApplyHeadingHandler(MapView view, int delta);
        protected void ApplyHeading(int delta)
        {
            try
            {
                ((ApplyHeadingHandler)Module1.Invoke.Invoke(625))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void ApplyAltitudeHandler(MapView view, int delta);
        protected void ApplyAltitude(int delta)
        {
            try
            {
                ((ApplyAltitudeHandler)Module1.Invoke.Invoke(626))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void ApplySpeedHandler(MapView view, int delta);
        protected void ApplySpeed(int delta)
        {
            try
            {
                ((ApplySpeedHandler)Module1.Invoke.Invoke(627))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void ApplyBearingHandler(MapView view, int delta);
        protected void ApplyBearing(int delta)
        {
            try
            {
                ((ApplyBearingHandler)Module1.Invoke.Invoke(628))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void ApplyCourseHandler(MapView view, int delta);
        protected void ApplyCourse(int delta)
        {
            try
            {
                ((ApplyCourseHandler)Module1.Invoke.Invoke(629))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void ApplyPitchHandler(MapView view, int delta);
        protected void ApplyPitch(int delta)
        {
            try
            {
                ((ApplyPitchHandler)Module1.Invoke.Invoke(630))(this, delta);
            }
            catch
            {
                throw;
            }
        }

        delegate void PaintHandler(
            MapView view,
            PaintEventArgs e
        );

        /// <summary>
        /// As in InstrumentPanel, base.OnPaint is not called here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                ((PaintHandler)Module1.Invoke.Invoke(631))(this, e);
            }
            catch
            {
                throw;
            }
        }
    }
}
