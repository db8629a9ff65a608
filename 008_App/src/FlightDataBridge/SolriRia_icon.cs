/*
 * Holds the flight panel settings and reads them from config.xml. Load is the entry point: it
 * calls the private constructor, which registers every quadrant and control-loading axis under an
 * XML key. Load then walks the root's child elements. An element whose name matches a key goes to
 * that axis's own LoadFromXml. Any other element is matched by name to a public field and
 * converted into it. GaugeControl keeps one axis together with the pens and font it draws with.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FlightDataBridge
{
    /// <summary>
    /// Panel settings: the simulator connection, the axes of the throttle quadrant
    /// and control loading, and the layout values used to draw them.
    /// </summary>
    public class ControlPanel
    {
        /// <summary>
        /// These fields keep their type defaults (0, null, false) unless config.xml has an element
        /// with the same name. The Rectangle? fields can never be set that way, because Rectangle
        /// is not IConvertible and Load skips it.
        /// </summary>
        public int FrameIndex;
        public string Label;
        public string Units;
        public int Precision;
        public bool IsEnabled;
        public string Tag;
        public bool IsLocked;
        public bool IsVisible;
        public bool IsPending;
        public string SourceName;
        public int Order;
        public string Description;
        public int Sequence;
        public bool IsAnimated;
        public bool IsSmoothed;
        public bool IsInverted;
        public bool IsLatched;
        public bool IsPowered;
        public string ConfigPath;
        public int Width;
        public int Height;
        public bool IsSelected;
        public bool IsHighlighted;
        public bool IsFlashing;
        public bool IsArmed;
        public bool IsConnected;
        public bool IsHeld;
        public bool IsFaulted;
        public bool IsDirty;
        public int Generation;
        public Rectangle? ClipBounds;
        public bool ShowGrid;
        public bool ShowLabels;
        public Rectangle? HitBounds;
        public Rectangle? DrawBounds;
        public string DisplayName;
        public bool IsScaled;
        public bool IsRelative;
        public string FilePath;
        public int OffsetX;
        public int OffsetY;
        public int ScaleX;
        public int ScaleY;
        public string PrimaryText;
        public string SecondaryText;
        public string ErrorText;
        public int ColumnIndex;
        public int RowIndex;
        public int StartTick;
        public int EndTick;
        public int CycleCount;
        public int Offset;
        public string SerialNumber;
        public string ConfigFileName;
        public string ProfileName;
        public int RetryCount;
        public int BufferSize;

        /// <summary>
        /// Address of the simulator connection
        /// </summary>
        public string ServerAddress = "127.0.0.1";
        /// <summary>
        /// Port of the simulator connection
        /// </summary>
        public int ServerPort = 8082;
        public int MaxClients = 40;
        public bool IsNetworkEnabled = true;
        /// <summary>
        /// Load unwraps the nullable, so an element with the text "true" sets this field to true.
        /// Without such an element it stays null, which is different from false.
        /// </summary>
        public bool? ShutdownOnExit;

        public FlightInstrument TrimIndicator = new FlightInstrument();
        public FlightInstrument FlapsLever = new FlightInstrument();
        public FlightInstrument Throttle1 = new FlightInstrument();
        public FlightInstrument Throttle2 = new FlightInstrument();
        public FlightInstrument Spoiler = new FlightInstrument();
        public FlightInstrument Reverser1 = new FlightInstrument();
        public FlightInstrument Reverser2 = new FlightInstrument();

        /// <summary>
        /// The control-loading axes use the two-argument constructor with -65535 and 65535, a range
        /// symmetric around zero. The quadrant axes use the parameterless constructor.
        /// </summary>
        public FlightInstrument CLPitch = new FlightInstrument(-1 * 65535, 1 * 65535);
        public FlightInstrument CLRoll = new FlightInstrument(-1 * 65535, 1 * 65535);
        public FlightInstrument CLRudder = new FlightInstrument(-1 * 65535, 1 * 65535);

        public FlightInstrument AuxiliaryAxis = new FlightInstrument();
        /// <summary>
        /// Maps XML element names to axis objects, and the keys are case-sensitive. AuxiliaryAxis
        /// is not registered here, so Load never passes it an element.
        /// </summary>
        private Dictionary<string, FlightInstrument> AllAxes = new Dictionary<string, FlightInstrument>();

        /// <summary>
        /// Load cannot fill these arrays, because arrays are not IConvertible. They always keep the
        /// values set here.
        /// </summary>
        public int[] FlapRange = { 0, 1000 };
        public int[] ThrottleRange = { 0, 1000 };
        public int[] SpoilerRange = { 0, 1000 };

        public int ThrottleScale = 100;
        public int SpoilerScale = 100;
        public int ReverserScale = 100;
        public int TrimScale = 100;

        public float StepSize = 2.7f;
        public bool IsAutoCentering = true;

        public int TrimLabelWidth = 30;
        public int TrimLabelHeight = 30;
        public bool IsSnapEnabled = true;

        public int FlapsMinAngle = -45;
        public int FlapsMaxAngle = 45;
        public int SpoilerMinAngle = -45;
        public int SpoilerMaxAngle = 45;
        public int ReverserMinAngle = -45;
        public int ReverserMaxAngle = 45;

        public int ThrottleRadius = 50;
        public int SpoilerRadius = 50;
        public int ReverserRadius = 50;

        public int SegmentCount = 6;
        public int LabelOffsetX = 20;
        public int LabelOffsetY = 20;
        public int LineThickness = 30;
        public int MinorTickStep = 1;
        public int MajorTickLength = 30;
        public int MajorTickStep = 1;
        public int ArcRadius = 30;
        public int ArcStep = 1;
        public int BorderWidth = 2;
        public int OutlineWidth = 2;
        public int HighlightWidth = 2;

        private ControlPanel()
        {
            // the flaps lever is the main axis
            FlapsLever.IsActive = true;
            // Dictionary.Add throws on a duplicate key, so every key added in this constructor
            // must be unique.
            AllAxes.Add("flaps", FlapsLever);

            AllAxes.Add("throttle1", Throttle1);
            AllAxes.Add("throttle2", Throttle2);
            AllAxes.Add("spoiler", Spoiler);
            AllAxes.Add("reverser1", Reverser1);
            AllAxes.Add("reverser2", Reverser2);
            AllAxes.Add("trimIndicator", TrimIndicator);
            AllAxes.Add("CLPitch", CLPitch);
            AllAxes.Add("CLRoll", CLRoll);
            AllAxes.Add("CLRudder", CLRudder);

            // CLRoll's entry passes an extra true argument that CLPitch's entry does not, and
            // CLRudder gets no entry.
            CLPitch.AddEntry(new FlightInstrument.PortLink(0, 0, "Center"));
            CLRoll.AddEntry(new FlightInstrument.PortLink(0, 0, "Center", true));
        }

        /// <summary>
        /// Reads config.xml: an axis from the element named as its key in AllAxes, another setting from the
        /// element named as its field.
        /// </summary>
        public static ControlPanel Load()
        {
            ControlPanel panel = new ControlPanel();
            // The path is relative to the current working directory. A missing file or malformed
            // XML throws out of Load. Only direct children of the root are read.
            foreach (XElement element in XDocument.Load("config.xml").Root.Elements())
            {
                string name = element.Name.LocalName;
                // Axis keys are checked first. An element named "CLPitch" goes to the axis and
                // never reaches the field lookup below, even though a field of that name exists.
                if (panel.AllAxes.TryGetValue(name, out FlightInstrument axis))
                {
                    axis.LoadFromXml(element);
                    continue;
                }
                // The default binding finds public fields only, matched case-sensitively, so
                // private AllAxes is not reachable. Elements with unknown names are skipped
                // silently.
                FieldInfo field = typeof(ControlPanel).GetField(name);
                // For bool? ShutdownOnExit this yields bool. For int ServerPort, GetUnderlyingType
                // returns null, so the field type int itself is used.
                Type type = field == null ? null : Nullable.GetUnderlyingType(field.FieldType) ?? field.FieldType;
                if (type != null && typeof(IConvertible).IsAssignableFrom(type))
                    field.SetValue(panel, Convert.ChangeType(element.Value, type, CultureInfo.InvariantCulture));
            }
            // If several elements share a name, the last one wins, because each one overwrites the
            // value set before it.
            return panel;
        }
    }

    /// <summary>
    /// Gauge that shows the position of one axis
    /// </summary>
    internal class GaugeControl : UserControl
    {
        private FlightInstrument instrument;
        private Pen trackPen;
        private Pen markerPen;
        private Pen tickPen;
        private Font labelFont;

        internal GaugeControl(FlightInstrument instrument)
        {
            this.instrument = instrument;
            trackPen = new Pen(Color.Gray, 4f);
            markerPen = new Pen(Color.Red, 4f);
            tickPen = new Pen(Color.Gray, 4f);
            labelFont = new Font("Tahoma", 9f);
            // Double buffering lets the control paint off screen first, so redraws do not flicker.
            this.DoubleBuffered = true;
            this.Height = 30;
            // A square cap extends each end of the track line by half the pen width, 2 px at width
            // 4.
            trackPen.EndCap = LineCap.Square;
        }
    }
}
