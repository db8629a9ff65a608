using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    /// <summary>
    /// A digit drum: shows the digit of its place value of a number, rolling over when the wheel
    /// below it (the next lower place) passes from 9 to 0.
    /// </summary>
    internal sealed class NumberWheel
    {
        internal enum ZeroTypeEnum { None, Full, Skip, Constant, ZeroNumberWheel, mod, round, ZERO_TYPE_NO_ZERO, AlwaysLeadingZeroes }

        private readonly Font font;
        private readonly NumberWheel lower;
        private readonly int placeValue, step, digits;
        private readonly ZeroTypeEnum zeroType;
        private readonly float x, width, height;
        private float y;
        private readonly Brush brush;
        public float lineHeight;
        public float hashYOffset;

        public NumberWheel(Font font, NumberWheel lower, int placeValue, int step, int digits, ZeroTypeEnum zeroType, float x, float y, float width, float height, Color color)
        {
            this.font = font;
            this.lower = lower;
            this.placeValue = placeValue;
            this.step = step;
            this.digits = digits;
            this.zeroType = zeroType;
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            lineHeight = height;
            brush = new SolidBrush(color);
        }

        public void shiftY(float dy) { y += dy; }

        /// <summary>Rolled position of this wheel, 0..10 (in steps); fractions roll to the next digit.</summary>
        private double Position(double value)
        {
            double units = Math.Abs(value) / placeValue;
            if (lower == null)
                return units % 10;
            // A higher wheel only moves while the lower one rolls from 9 to 0.
            double whole = Math.Floor(units) % 10;
            double below = lower.Position(value);
            double roll = below > 9 ? below - 9 : 0;
            return whole + roll;
        }

        public void paint(Graphics g, double value)
        {
            if (double.IsNaN(value))
                return;
            bool leading = Math.Abs(value) < placeValue;
            if (leading && lower != null && zeroType != ZeroTypeEnum.Full && zeroType != ZeroTypeEnum.Constant && zeroType != ZeroTypeEnum.AlwaysLeadingZeroes)
                return;
            double pos = Position(value);
            int digit = (int)Math.Floor(pos);
            float offset = (float)(pos - digit) * lineHeight;
            var state = g.Save();
            g.SetClip(new RectangleF(x, y - height / 2, width * digits, height));
            for (int i = -1; i <= 1; i++)
            {
                int shownDigit = ((digit + i) % 10 + 10) % 10;
                string text = (shownDigit * step % (int)Math.Pow(10, digits)).ToString(new string('0', digits));
                g.DrawString(text, font, brush, x, y - font.Size / 2 + offset - i * lineHeight);
            }
            g.Restore(state);
        }
    }

    /// <summary>Measures the frame rate of a display that paints itself.</summary>
    internal sealed class BackgroundRenderer
    {
        private readonly Stopwatch watch = Stopwatch.StartNew();
        private Graphics graphics;
        public double FrameRate;

        public void BeginFrame(Graphics g) { graphics = g; }

        public void EndFrame()
        {
            double seconds = watch.Elapsed.TotalSeconds;
            watch.Restart();
            if (seconds > 0)
                FrameRate = 1 / seconds;
            graphics = null;
        }
    }

    /// <summary>Base of the overhead gauges: offered only when the server says the overhead is fitted.</summary>
    internal abstract class GaugeBase2 : CockpitPanelBase
    {
        public override bool IsAvailable()
        {
            return DisplayForm.instance.OverheadVisible;
        }
    }

    /// <summary>Overhead needle dial cut from the panel artwork, its angle from a calibrator.</summary>
    internal abstract class OvhGaugeBase : GaugeBase2
    {
        private double currentValue;
        protected Bitmap canvasImage, backgroundImage, needleImage, hubImage;
        protected Interpolator valueInterpolator;
        protected SimpleCalibrator calibrator;

        protected OvhGaugeBase()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Opaque, true);
            BackColor = Color.Transparent;
        }

        public double Value
        {
            get { return currentValue; }
            set
            {
                if (Math.Round(value, 2) == Math.Round(currentValue, 2)) return;
                currentValue = value;
                needsRedraw = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            float angle = (float)calibrator.convert(Value);
            using (Graphics graphics = Graphics.FromImage(canvasImage))
            {
                graphics.Clear(Color.Transparent);
                graphics.DrawImage(backgroundImage, 0, 0);
                graphics.TranslateTransform(canvasImage.Width / 2f, canvasImage.Height / 2f);
                graphics.RotateTransform(angle);
                graphics.DrawImage(needleImage, -27, -190);
                graphics.RotateTransform(-angle);
                graphics.DrawImage(hubImage, -70, -74);
            }
            e.Graphics.DrawImage(canvasImage, ClientRectangle, new Rectangle(Point.Empty, canvasImage.Size), GraphicsUnit.Pixel);
        }

        internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, EFIS[] efis, RouteData routeData, TCASData tcasData)
        {
            if (remoteData != null)
                valueInterpolator.feed(remoteData);
        }

        internal override void PullInterpolatedValues()
        {
            Value = valueInterpolator.value;
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Continuous;
        }
    }

    /// <summary>A panel picture with its elements and the panels placed on it, all in picture pixels.</summary>
    internal class PanelForm : CockpitPanelBase
    {
        internal Bitmap PanelLayout;
        private readonly List<PlacedElement> placed = new List<PlacedElement>();

        internal sealed class PlacedElement
        {
            internal readonly CockpitPanelBase Panel;
            internal readonly Point Location;
            internal readonly Size Size;

            internal PlacedElement(CockpitPanelBase panel, Point location, Size size)
            {
                Panel = panel;
                Location = location;
                Size = size;
            }
        }

        internal PanelForm(Bitmap layout)
        {
            PanelLayout = layout;
        }

        internal void AddPlacedElement(PlacedElement element)
        {
            placed.Add(element);
            Controls.Add(element.Panel);
        }

        internal override void ApplyRemoteData(ObdeTro.RemoteData data, EFIS[] efis, RouteData route, TCASData tcasData)
        {
            base.ApplyRemoteData(data, efis, route, tcasData);
            foreach (PlacedElement element in placed)
                element.Panel.ApplyRemoteData(data, efis, route, tcasData);
        }

        internal override void PullInterpolatedValues()
        {
            foreach (PlacedElement element in placed)
            {
                element.Panel.ResetAll();
                element.Panel.Redraw();
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            float sx = (float)Width / PanelLayout.Width, sy = (float)Height / PanelLayout.Height;
            foreach (PlacedElement element in placed)
                element.Panel.Bounds = new Rectangle((int)(element.Location.X * sx), (int)(element.Location.Y * sy), (int)(element.Size.Width * sx), (int)(element.Size.Height * sy));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.DrawImage(PanelLayout, ClientRectangle);
            e.Graphics.ScaleTransform((float)Width / PanelLayout.Width, (float)Height / PanelLayout.Height);
            foreach (SceneElement element in Elements)
                element.Paint(e.Graphics);
        }
    }

    /// <summary>The image files the user put on the display (Images menu).</summary>
    internal sealed class ImageDisplay : CockpitPanelBase
    {
        private Image image;

        protected override void OnPaint(PaintEventArgs e)
        {
            if (image == null && Settings != null && Settings.Element("image") != null)
            {
                try { image = Image.FromFile(Settings.Element("image").Value); }
                catch { image = new Bitmap(1, 1); }
            }
            if (image != null)
                e.Graphics.DrawImage(image, ClientRectangle);
        }

        internal override System.Collections.IEnumerable GetSettingsXml()
        {
            return Settings == null ? new XElement[0] : Settings.Elements("image").ToArray();
        }
    }

    /// <summary>One annunciator of the server's indicator list, lit by its entity.</summary>
    internal sealed class IndicatorDisplay : CockpitPanelBase
    {
        private IndicatorDescriptor Descriptor { get { return PanelArgument as IndicatorDescriptor; } }

        protected override void OnPaint(PaintEventArgs e)
        {
            IndicatorDescriptor descriptor = Descriptor;
            if (descriptor == null)
                return;
            int? state = DisplayForm.instance.client.GetPanelState(GlobalEntityId.fromId((int)descriptor.id));
            Color color = descriptor.color == IndicatorColor.GREEN ? Palette.green : descriptor.color == IndicatorColor.BLUE ? Palette.blue : Color.White;
            Graphics g = e.Graphics;
            g.Clear(state.GetValueOrDefault() != 0 ? color : Color.FromArgb(30, 30, 30));
            using (var font = new Font(DisplayForm.DisplayFont ?? FontFamily.GenericSansSerif, Math.Max(1, Height / 3f), GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                g.DrawString(descriptor.label ?? descriptor.name, font, Brushes.Black, ClientRectangle, format);
        }

        internal override void ApplyRemoteData(ObdeTro.RemoteData data, EFIS[] efis, RouteData route, TCASData tcasData)
        {
            needsRedraw = true;
        }
    }

    /// <summary>Flight mode annunciation: autothrottle, roll and pitch modes and the AFDS status.</summary>
    internal sealed class ModeAnnunciator : DisplayBase
    {
        private readonly CockpitPanelBase panel;
        public string AfdsStatus;
        public NavModeEnum[] NavModes;
        public bool ModeFlag5, ModeFlag6, SideModeFlag;
        private readonly Font font = new Font("Tahoma", 8f, GraphicsUnit.Pixel);

        public ModeAnnunciator(CockpitPanelBase panel)
        {
            this.panel = panel;
        }

        internal void UpdateAnnunciators()
        {
            needsRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Palette.tftBackground);
            g.ScaleTransform(Width / 100f, Height / 12f);
            using (var format = new StringFormat { Alignment = StringAlignment.Center })
            {
                for (int i = 0; i < 3; i++)
                {
                    NavModeEnum mode = NavModes != null && NavModes.Length > i ? NavModes[i] : NavModeEnum.NONE;
                    if (mode != NavModeEnum.NONE)
                        g.DrawString(mode.ToString().Replace('_', ' '), font, Palette.greenBrush, new RectangleF(i * 33, 0, 33, 10), format);
                    if (i > 0)
                        g.DrawLine(Pens.White, i * 33, 0, i * 33, 10);
                }
            }
            if (!string.IsNullOrEmpty(AfdsStatus))
                g.DrawString(AfdsStatus, font, Palette.greenBrush, 40, 10);
        }
    }

    /// <summary>Annunciator strip of the lower EICAS: the advisories the server sends.</summary>
    internal sealed class AdvisoryPanel : DisplayBase
    {
        private readonly CockpitPanelBase panel;
        public string[] Advisories;

        public AdvisoryPanel(CockpitPanelBase panel) { this.panel = panel; }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawLines(e.Graphics, Advisories, Palette.blueBrush, Width, Height);
        }

        internal static void DrawLines(Graphics g, string[] lines, Brush brush, int width, int height)
        {
            g.Clear(Palette.tftBackground);
            if (lines == null)
                return;
            using (var font = new Font(DisplayForm.DisplayFont ?? FontFamily.GenericSansSerif, Math.Max(6f, height / 8f), GraphicsUnit.Pixel))
                for (int i = 0; i < lines.Length; i++)
                    g.DrawString(lines[i], font, brush, 2, 2 + i * font.Size * 1.2f);
        }
    }

    /// <summary>EICAS alert messages drawn over the upper EICAS.</summary>
    internal sealed class EicasPanel : DisplayBase
    {
        private readonly CockpitPanelBase panel;
        public string[] OverlayMessages;

        public EicasPanel(CockpitPanelBase panel) { this.panel = panel; }

        protected override void OnPaint(PaintEventArgs e)
        {
            AdvisoryPanel.DrawLines(e.Graphics, OverlayMessages, Palette.orangeBrush, Width, Height);
        }
    }

    /// <summary>The instrument source switch annunciation of the F/O PFD.</summary>
    internal sealed class InstrumentSwitchPanel : DisplayBase
    {
        private readonly CockpitPanelBase panel;
        private bool switchOn;

        public InstrumentSwitchPanel(CockpitPanelBase panel) { this.panel = panel; }

        public bool SwitchOn
        {
            get { return switchOn; }
            set { if (switchOn != value) { switchOn = value; needsRedraw = true; } }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.Clear(Palette.tftBackground);
            if (SwitchOn)
                AdvisoryPanel.DrawLines(e.Graphics, new[] { "INSTR" }, Palette.orangeBrush, Width, Height * 3);
        }
    }

    /// <summary>Classic altimeter: smoothed altitude and baro setting of one side into the altimeter gauge.</summary>
    internal class RightArcPanel : CockpitPanelBase
    {
        private readonly bool isCaptain;
        private readonly Interpolator altitudeInterpolator, baroInterpolator;

        public RightArcPanel(bool isCaptain) : this(null, isCaptain) { }

        internal RightArcPanel(AltimeterGauge view, bool isCaptain)
        {
            this.isCaptain = isCaptain;
            displayControl = view ?? new AltimeterGauge(this);
            altitudeInterpolator = new Interpolator("alt", isCaptain ? 0 : 1, 10000, false);
            baroInterpolator = new Interpolator(isCaptain ? "heading1" : "heading2", 1, 90, false);
            interpolators.Add(altitudeInterpolator);
            interpolators.Add(baroInterpolator);
            Controls.Add(displayControl);
        }

        internal AltimeterGauge View { get { return displayControl as AltimeterGauge; } }
    }

    /// <summary>Classic vertical speed indicator.</summary>
    internal class SecondaryArcPanel : CockpitPanelBase
    {
        private readonly Interpolator verticalSpeedInterpolator = new Interpolator("vs", 0, 1000, false);

        public SecondaryArcPanel() : this(null) { }

        internal SecondaryArcPanel(VerticalSpeedGauge view)
        {
            displayControl = view ?? new VerticalSpeedGauge(this);
            interpolators.Add(verticalSpeedInterpolator);
            Controls.Add(displayControl);
        }

        internal VerticalSpeedGauge View { get { return displayControl as VerticalSpeedGauge; } }
    }

    // Presets: the displays DisplayForm offers that are existing panels with fixed arguments.
    internal sealed class CaptainOutboardDisplay : PrimaryFlightDisplay { public CaptainOutboardDisplay() : base(true) { } }
    internal sealed class FoOutboardDisplay : PrimaryFlightDisplay { public FoOutboardDisplay() : base(false) { } }
    internal sealed class AttitudeDial : EfisPanel { public AttitudeDial() : base(true, false) { } }
    internal sealed class FoInboardDisplay : EfisPanel { public FoInboardDisplay() : base(false, false) { } }
    internal sealed class UpperEicasDisplay : EngineDisplayForm { public UpperEicasDisplay() : base(true) { } }
    internal sealed class LowerEicasDisplay : EngineGaugePanel2 { }
    internal sealed class NdCaptainDisplay : EfisPanel
    {
        public NdCaptainDisplay() : base(true, false, true) { }
        public override bool IsEnabled() { return DisplayForm.instance.ClassicVisible; }
    }
    internal sealed class AltCaptainDisplay : RightArcPanel { public AltCaptainDisplay() : base(true) { } }
    internal sealed class AltFoDisplay : RightArcPanel { public AltFoDisplay() : base(false) { } }
    internal sealed class RmiCaptainDisplay : HeadingPanel { public RmiCaptainDisplay() : base(true) { } }
    internal sealed class RmiFoDisplay : HeadingPanel { public RmiFoDisplay() : base(false) { } }
    internal sealed class FramelessRmiDisplay : RadioMagneticIndicator { public FramelessRmiDisplay() : base(true) { } }
    internal sealed class FptCenterDisplay : PanelForm { public FptCenterDisplay() : base(new Bitmap(Resources2.FPTMiddle)) { } }
    internal sealed class FptFoDisplay : PanelForm { public FptFoDisplay() : base(new Bitmap(Resources2.FPTFO)) { } }
    internal abstract class ResourceGuard : EfisPanel { protected ResourceGuard(bool isCaptain) : base(isCaptain, true) { } }
}

namespace Gauges
{
    /// <summary>Engine oil annunciations of the EICAS: low pressure, filter bypass and start valve open, per engine.</summary>
    internal sealed class OilPanel : DisplayBase
    {
        private readonly CockpitPanelBase panel;
        private string[][] lines = new string[2][];

        public OilPanel(CockpitPanelBase panel) { this.panel = panel; }

        internal void UpdateData(double[] oilPressure, bool[] start, bool[] filterBypass, bool[] startValveFlash)
        {
            var next = new string[2][];
            for (int engine = 0; engine < 2; engine++)
            {
                var list = new System.Collections.Generic.List<string>();
                if (oilPressure != null && oilPressure.Length > engine && oilPressure[engine] < 13) list.Add("LOW OIL PRESSURE");
                if (filterBypass != null && filterBypass.Length > engine && filterBypass[engine]) list.Add("OIL FILTER BYPASS");
                if (start != null && start.Length > engine && start[engine] && (startValveFlash == null || startValveFlash.Length <= engine || !startValveFlash[engine] || BeldaLor.util.blink(1))) list.Add("START VALVE OPEN");
                next[engine] = list.ToArray();
            }
            if (!next[0].SequenceEqual(lines[0] ?? new string[0]) || !next[1].SequenceEqual(lines[1] ?? new string[0]))
            {
                lines = next;
                needsRedraw = true;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Palette.tftBackground);
            using (var font = new Font(DisplayForm.DisplayFont ?? FontFamily.GenericSansSerif, Math.Max(6f, Height / 12f), GraphicsUnit.Pixel))
                for (int engine = 0; engine < 2; engine++)
                    for (int i = 0; lines[engine] != null && i < lines[engine].Length; i++)
                        g.DrawString(lines[engine][i], font, Palette.orangeBrush, engine * Width / 2f + 2, Height - (i + 1) * font.Size * 1.2f);
        }
    }

    /// <summary>A multi-position indicator of a panel picture (gear lever, brake fan): a lamp whose colour follows the entity's position.</summary>
    internal class IndicatorGauge : SceneElement
    {
        internal readonly GlobalEntityId EntityId;
        private readonly Point location;
        private readonly bool round;
        private readonly int[] states, linkedStates;
        private readonly float scale;
        private static readonly Brush[] brushes = { new SolidBrush(Color.FromArgb(40, 40, 40)), Palette.greenBrush, Palette.redBrush };

        internal IndicatorGauge(GlobalEntityEnum entity, int x, int y, Size size, bool round, int[] states, int[] linkedStates, float scale)
        {
            EntityId = GlobalEntityId.fromId((int)entity);
            location = new Point(x, y);
            this.round = round;
            this.states = states;
            this.linkedStates = linkedStates;
            this.scale = scale;
        }

        /// <summary>The lamp state (0 off, 1 green, 2 red) of a position, from the given table; -1 draws nothing.</summary>
        internal int StateOf(int[] table)
        {
            int? position = DisplayForm.instance.client.GetPanelState(EntityId);
            if (table == null || !position.HasValue || position.Value < 0 || position.Value >= table.Length)
                return 0;
            return table[position.Value];
        }

        internal int LinkedState { get { return StateOf(linkedStates); } }

        internal override Rectangle Bounds { get { return new Rectangle(location, new Size((int)(60 * scale), (int)(60 * scale))); } }

        internal override void Paint(Graphics g)
        {
            Draw(g, Bounds, StateOf(states), round);
        }

        internal static void Draw(Graphics g, Rectangle bounds, int state, bool round)
        {
            if (state < 0 || state >= brushes.Length)
                return;
            if (round)
                g.FillEllipse(brushes[state], bounds);
            else
                g.FillRectangle(brushes[state], bounds);
        }

        internal override IEnumerable<GlobalEntityId> EnumerateEntityIds()
        {
            yield return EntityId;
        }
    }

    /// <summary>A second lamp of an indicator gauge, showing its linked state table.</summary>
    internal sealed class LinkedGauge : SceneElement
    {
        private readonly IndicatorGauge source;
        private readonly int index;
        private readonly Point location;
        private readonly float scale;

        internal LinkedGauge(IndicatorGauge source, int index, int x, int y, Size size, float scale)
        {
            this.source = source;
            this.index = index;
            location = new Point(x, y);
            this.scale = scale;
        }

        internal override Rectangle Bounds { get { return new Rectangle(location, new Size((int)(60 * scale), (int)(60 * scale))); } }

        internal override void Paint(Graphics g)
        {
            IndicatorGauge.Draw(g, Bounds, source.LinkedState == -1 ? -1 : index == 1 ? source.LinkedState : 0, true);
        }
    }

    /// <summary>
    /// Fractal value noise: octaves of smoothly interpolated lattice noise from a seed, for the
    /// weather radar's cloud patterns.
    /// </summary>
    internal sealed class PerlinNoise
    {
        private readonly int width, height;
        private readonly float[,] lattice;

        public PerlinNoise(int width, int height, int seed)
        {
            this.width = width;
            this.height = height;
            var random = new Random(seed);
            lattice = new float[width + 1, height + 1];
            for (int x = 0; x <= width; x++)
                for (int y = 0; y <= height; y++)
                    lattice[x, y] = (float)(random.NextDouble() * 2 - 1);
        }

        private float Smooth(float x, float y)
        {
            x = ((x % width) + width) % width;
            y = ((y % height) + height) % height;
            int x0 = (int)x, y0 = (int)y;
            float fx = x - x0, fy = y - y0;
            fx = fx * fx * (3 - 2 * fx);
            fy = fy * fy * (3 - 2 * fy);
            float top = lattice[x0, y0] + (lattice[x0 + 1, y0] - lattice[x0, y0]) * fx;
            float bottom = lattice[x0, y0 + 1] + (lattice[x0 + 1, y0 + 1] - lattice[x0, y0 + 1]) * fx;
            return top + (bottom - top) * fy;
        }

        /// <summary>Sum of octaves: each doubles the frequency (times lacunarity) and scales the amplitude by persistence.</summary>
        public float GetRandomHeight(float x, float y, float amplitude, float frequency, float lacunarity, float persistence, int octaves)
        {
            float sum = 0, f = frequency, a = amplitude;
            for (int i = 0; i < octaves; i++)
            {
                sum += Smooth(x * f, y * f) * a;
                f *= 2 * lacunarity;
                a *= persistence;
            }
            return sum;
        }
    }

    /// <summary>
    /// One weather-radar picture: intensities on a square north-up grid around a position, from
    /// the server's prerendered intensities or from the cloud patterns, coloured green, amber,
    /// red and magenta by level.
    /// </summary>
    internal sealed class CloudRadar
    {
        internal static int ImageSize = 2048;
        internal static int RangeNm = 40;

        internal int Sync;
        internal double TrueHeading;
        private readonly double lat, lon;
        private readonly float pixelsPerMile;
        private readonly Bitmap image;

        internal static bool TrySetRange()
        {
            return false;
        }

        private static Color LevelColor(float intensity)
        {
            if (intensity < 64) return Color.Transparent;
            if (intensity < 128) return Color.FromArgb(255, 0, 200, 0);
            if (intensity < 192) return Color.FromArgb(255, 230, 200, 0);
            if (intensity < 240) return Color.FromArgb(255, 230, 0, 0);
            return Color.FromArgb(255, 230, 0, 230);
        }

        public CloudRadar(PrerenderedCloudIntensity intensity)
        {
            Sync = intensity.sync;
            TrueHeading = intensity.trueHeading;
            lat = intensity.lat;
            lon = intensity.lon;
            pixelsPerMile = intensity.pixelsPerMile;
            image = new Bitmap(Math.Max(1, intensity.width), Math.Max(1, intensity.height), PixelFormat.Format32bppArgb);
            for (int y = 0; y < intensity.height; y++)
                for (int x = 0; x < intensity.width; x++)
                {
                    int i = y * intensity.width + x;
                    if (intensity.data != null && i < intensity.data.Length)
                        image.SetPixel(x, y, LevelColor(intensity.data[i]));
                }
        }

        public CloudRadar(double cloudLat, double cloudLon, List<Cloud> clouds, double track, double upperLimit, double lowerLimit, double aircraftLat, double aircraftLon)
        {
            lat = aircraftLat;
            lon = aircraftLon;
            TrueHeading = 0;
            int size = 50 * RangeNm;
            pixelsPerMile = size / (2f * RangeNm);
            image = new Bitmap(size, size, PixelFormat.Format32bppArgb);
            foreach (Cloud cloud in clouds.Where(c => c.pattern != null && c.LowerAlt <= upperLimit && c.UpperAlt >= lowerLimit))
            {
                float[,] pattern = cloud.pattern;
                for (int x = 0; x < pattern.GetLength(0) && x < size; x++)
                    for (int y = 0; y < pattern.GetLength(1) && y < size; y++)
                    {
                        Color c = LevelColor(pattern[x, y] * cloud.Coverage / 8f);
                        if (c.A != 0)
                            image.SetPixel(x, y, c);
                    }
            }
        }

        /// <summary>Pixel of the radar image (RangeNm pixels a mile, this picture's centre in its middle) where a
        /// position lies; the ND hands latitude first.</summary>
        internal void ProjectToPixel(double latitude, double longitude, out float x, out float y)
        {
            double bearing = util.trueBearing(lat, lon, latitude, longitude) * Math.PI / 180;
            double miles = util.distance(lat, lon, latitude, longitude);
            x = ImageSize / 2f + (float)(Math.Sin(bearing) * miles * RangeNm);
            y = ImageSize / 2f - (float)(Math.Cos(bearing) * miles * RangeNm);
        }

        /// <summary>Replaces the target picture with this one.</summary>
        internal void DrawOverlay(Bitmap target, CloudRadar previous)
        {
            using (Graphics g = Graphics.FromImage(target))
            {
                g.Clear(Color.Transparent);
                DrawRadar(g, lat, lon, TrueHeading, RangeNm);
            }
        }

        /// <summary>Draws this picture into the radar image at RangeNm pixels a mile.</summary>
        internal void DrawRadar(Graphics g, double latitude, double longitude, double heading, double range)
        {
            float w = image.Width * RangeNm / pixelsPerMile, h = image.Height * RangeNm / pixelsPerMile;
            g.DrawImage(image, new RectangleF((ImageSize - w) / 2, (ImageSize - h) / 2, w, h));
        }
    }

    /// <summary>Master caution / fire warning annunciator pair of the glareshield, from the "sixpack" data of one side.</summary>
    internal class SixpackDisplay : CockpitPanelBase
    {
        private readonly bool isCaptain;
        private static readonly string[] captions = { "FLT CONT", "IRS", "FUEL", "ELEC", "APU", "OVHT/DET", "ANTI-ICE", "HYD", "DOORS", "ENG", "OVERHEAD", "AIR COND" };

        protected SixpackDisplay(bool isCaptain) { this.isCaptain = isCaptain; }

        internal override void ApplyRemoteData(ObdeTro.RemoteData data, EFIS[] efis, RouteData route, TCASData tcasData)
        {
            base.ApplyRemoteData(data, efis, route, tcasData);
            needsRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(Color.Black);
            bool[] lit = remoteData == null ? null : remoteData.getBoolArray("sixpack");
            int first = isCaptain ? 0 : 6;
            float w = Width / 2f, h = Height / 3f;
            using (var font = new Font(DisplayForm.DisplayFont ?? FontFamily.GenericSansSerif, Math.Max(4f, h / 3), GraphicsUnit.Pixel))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                for (int i = 0; i < 6; i++)
                {
                    var r = new RectangleF(i % 2 * w, i / 2 * h, w, h);
                    bool on = lit != null && lit.Length > first + i && lit[first + i];
                    g.DrawString(captions[first + i], font, on ? Palette.orangeBrush : Brushes.DimGray, r, format);
                }
        }
    }

    internal sealed class SixpackCaptainDisplay : SixpackDisplay { public SixpackCaptainDisplay() : base(true) { } }
    internal sealed class SixpackFoDisplay : SixpackDisplay { public SixpackFoDisplay() : base(false) { } }

    /// <summary>Overhead LCD readout: the lines of one string array of the data, in the display font.</summary>
    internal class LcdDisplay : GaugeBase2
    {
        private readonly string key;

        protected LcdDisplay(string key) { this.key = key; }

        internal override void ApplyRemoteData(ObdeTro.RemoteData data, EFIS[] efis, RouteData route, TCASData tcasData)
        {
            base.ApplyRemoteData(data, efis, route, tcasData);
            needsRedraw = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string[] lines = remoteData == null ? null : remoteData.getStringArray(key);
            AdvisoryPanel.DrawLines(e.Graphics, lines, Palette.greenBrush, Width, Height);
        }
    }

    internal sealed class ElecDisplay : LcdDisplay { public ElecDisplay() : base("elecDisplay") { } }
    internal sealed class IrsDisplay : LcdDisplay { public IrsDisplay() : base("irsDisplay") { } }

    /// <summary>MIP needle gauges drawn like the overhead ones, offered whatever the overhead setting.</summary>
    internal abstract class MipGaugeBase : OvhGaugeBase
    {
        public override bool IsAvailable() { return true; }
    }

    /// <summary>Flap position indicator, 0..40 units over the dial.</summary>
    internal sealed class FlapsGauge : MipGaugeBase
    {
        public FlapsGauge()
        {
            PixelFormat format = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(1165, 885, 460, 460), format);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(1165, 885, 460, 460), format);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), format);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), format);
            valueInterpolator = new Interpolator("flaps", 0, 40, false);
            calibrator = new SimpleCalibrator(0, -135, 40, 135);
        }
    }

    /// <summary>Yaw damper rudder deflection, -1..1 over the dial.</summary>
    internal sealed class YawDamperGauge : MipGaugeBase
    {
        public YawDamperGauge()
        {
            PixelFormat format = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(194, 92, 465, 465), format);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(194, 92, 465, 465), format);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), format);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), format);
            valueInterpolator = new Interpolator("yawDamper", 0, 2, false);
            calibrator = new SimpleCalibrator(-1, -60, 1, 60);
        }
    }
}
