/*
 * Draws an attitude display as a double-buffered control. Its properties store the latest flight
 * values and set the inherited needsRedraw flag only when a value really changes. Every
 * GraphicsPath is built once in the constructor, in a 100 by 100 unit space centred on the origin.
 * OnPaint calls PaintInstrument, which scales the control to that space and then draws layers in
 * order. The first layers are the sky and ground, the pitch ladder, the deviation symbol, the RA
 * shapes and the roll pointer, followed by the bank scale and the mode circle. The rest are the
 * aircraft symbol, the flight path vector, the pitch bug, the director bars, the centre text and
 * finally the overlay.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using BeldaLor;
using System.Drawing.Drawing2D;

namespace Gauges
{
    /// <summary>
    /// Coordinates are logical units where x and y run from -50 to 50 with the origin at the centre
    /// and y growing downward. Pen widths, path points and font sizes below are all in those units,
    /// so the whole face scales with the control.
    /// </summary>
    internal sealed class AttitudeIndicator2 : DisplayBase
    {
        private PrimaryFlightDisplay primaryFlightDisplay;
        private double pitch;
        private double roll;
        private double flightPathAngle;
        private double trackAngle;
        /// <summary>
        /// Writing this public field directly skips the GlideSlopeDeviation setter, so needsRedraw
        /// is not set by such a write.
        /// </summary>
        public double GlideSlopeDeviationRaw;
        private double lateralOffset;
        private double radioAltitude;
        private double localizerDeviation;
        /// <summary>
        /// Null means no selected pitch, and in that case the orange pitch bug is not drawn on the
        /// non-extended path.
        /// </summary>
        private double? selectedPitch = null;
        private float verticalSpeed;
        private float lateralAcceleration;
        private bool showTrackBug;
        private bool showLocalizer;
        private bool showFlightPath;
        private bool showRadioAltitude;
        private bool showHeadingMode;
        private bool showFlightDirector;
        /// <summary>
        /// Like GlideSlopeDeviationRaw, a direct write here bypasses the setter and does not
        /// request a redraw.
        /// </summary>
        public Zentenor429.DataFlags GlideSlopeFlagRaw;
        /// <summary>
        /// Null means no centre text is drawn; any non-null string, even an empty one, goes through
        /// DrawText.
        /// </summary>
        private string centerAnnunciation = null;
        /// <summary>
        /// Zero hides the mode circle, and values 1 to 4 select the matching entries of
        /// markerLabels and markerBrushes through ModeIndex - 1.
        /// </summary>
        private int modeIndex;
        private int flareAltitude;
        /// <summary>
        /// Starts as FW, so a new control shows the ATT failure flag until a caller sets another
        /// flag.
        /// </summary>
        private Zentenor429.DataFlags attitudeFlag = Zentenor429.DataFlags.FW;
        private TCASRAEnum tcasRaState = TCASRAEnum.None;
        private bool showTcasRa = false;
        private const float DefaultLineWidth = 0.4f;
        /// <summary>
        /// Widths are in logical units, so 0.8 here becomes 0.8 percent of the control width once
        /// PaintInstrument applies its scale transform.
        /// </summary>
        private Pen whitePen = new Pen(Color.White, 0.8f);
        private Pen shadowPen = new Pen(Color.FromArgb(30, 30, 30), 1.2f);
        private Pen thinWhitePen = new Pen(Color.White, 0.7f);
        private Pen flightDirectorBarPen = new Pen(Palette.magenta, 1.0f);
        private Pen flightDirectorShadowPen = new Pen(Color.Black, 1.1f);
        private Pen flagBoxPen = new Pen(Palette.orangeBrush, 0.6f);
        private Pen raPen = new Pen(Palette.red, 1f);
        private Pen deviationPen = new Pen(Palette.greenBrush, 1f);
        private Pen magentaPen = new Pen(Palette.magenta, 1f);
        private Pen pitchBugPen = new Pen(Palette.orange, 0.6f);
        private Font labelFont = new Font(DisplayForm.DisplayFont, 10f, GraphicsUnit.Pixel);
        /// <summary>
        /// Pixel-unit fonts still pass through the world transform, so a 6 unit font grows and
        /// shrinks with the control like the paths do.
        /// </summary>
        private Font pitchScaleFont;
        private Font markerFont;
        private Font flagFont = new Font(DisplayForm.DisplayFont, 10, GraphicsUnit.Pixel);
        private Font annunciationFont = new Font(DisplayForm.DisplayFont, 15, GraphicsUnit.Pixel);
        /// <summary>
        /// These paths are kept for the life of the control and are redrawn each frame under
        /// different transforms instead of being rebuilt.
        /// </summary>
        private GraphicsPath aircraftSymbolPath;
        private GraphicsPath attitudeClipPath;
        private GraphicsPath flightPathVectorPath;
        private GraphicsPath deviationSymbolPath;
        private GraphicsPath bankPointerPath;
        private GraphicsPath pitchBugPath;
        private GraphicsPath rollPointerPath;
        private GraphicsPath chevronAircraftPath;
        private GraphicsPath flightPathDirectorWingsPath;
        private GraphicsPath flightPathDirectorPath;
        /// <summary>
        /// Each label pairs by index with the brush in markerBrushes, so both arrays must keep the
        /// same length and order.
        /// </summary>
        private string[] markerLabels = new string[] { "OM", "MM", "IM", "FT" };
        private Brush[] markerBrushes = new Brush[] {
            Palette.blueBrush,
            Palette.orangeBrush,
            Brushes.White,
            Brushes.White
        };
        public AttitudeIndicator2(PrimaryFlightDisplay primaryFlightDisplay)
        {
            this.primaryFlightDisplay = primaryFlightDisplay;
            // Double buffering draws each frame off screen first, which keeps the full repaint
            // from flickering.
            this.DoubleBuffered = true;

            whitePen.EndCap = LineCap.Square;
            thinWhitePen.EndCap = LineCap.Square;
            // Round caps on both ends give the director bars rounded tips, and the shadow pen is
            // 0.1 wider so a dark edge shows around the magenta bar.
            flightDirectorShadowPen.EndCap = flightDirectorShadowPen.StartCap = flightDirectorBarPen.EndCap = flightDirectorBarPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            pitchScaleFont = new Font(DisplayForm.DisplayFont, 6f, GraphicsUnit.Pixel);
            markerFont = new Font("Verdana", 5f, GraphicsUnit.Pixel);
            // Each wing is an L shape: a bar 2 units thick from x 35 in to x 15, then a leg that
            // drops to y 8 below the centre line.
            aircraftSymbolPath = new GraphicsPath();
            aircraftSymbolPath.AddLine(-35, 1, -35, -1);
            aircraftSymbolPath.AddLine(-35, -1, -15, -1);
            aircraftSymbolPath.AddLine(-15, -1, -15, 8);
            aircraftSymbolPath.AddLine(-15, 8, -17, 8);
            aircraftSymbolPath.AddLine(-17, 8, -17, 1);
            aircraftSymbolPath.AddLine(-17, 1, -35, 1);
            aircraftSymbolPath.CloseFigure();
            aircraftSymbolPath.AddLine(35, 1, 35, -1);
            aircraftSymbolPath.AddLine(35, -1, 15, -1);
            aircraftSymbolPath.AddLine(15, -1, 15, 8);
            aircraftSymbolPath.AddLine(15, 8, 17, 8);
            aircraftSymbolPath.AddLine(17, 8, 17, 1);
            aircraftSymbolPath.AddLine(17, 1, 35, 1);
            // Builds a square from -50 to 50 with corners rounded at radius 10, going clockwise
            // from the top-left arc; it clips the sky and ground to the control face.
            var cornerRadius = 10;
            attitudeClipPath = new System.Drawing.Drawing2D.GraphicsPath();
            attitudeClipPath.AddArc(-50, -50, 2 * cornerRadius, 2 * cornerRadius, 180, 90);
            attitudeClipPath.AddLine(-50 + cornerRadius, -50, 50 - cornerRadius, -50);
            attitudeClipPath.AddArc(50 - 2 * cornerRadius, -50, 2 * cornerRadius, 2 * cornerRadius, 270, 90);
            attitudeClipPath.AddLine(50, -50 + cornerRadius, 50, 50 - cornerRadius);
            attitudeClipPath.AddArc(50 - 2 * cornerRadius, 50 - 2 * cornerRadius, 2 * cornerRadius, 2 * cornerRadius, 0, 90);
            attitudeClipPath.AddLine(50 - cornerRadius, 50, -50 + cornerRadius, 50);
            attitudeClipPath.AddArc(-50, 50 - 2 * cornerRadius, 2 * cornerRadius, 2 * cornerRadius, 90, 90);
            attitudeClipPath.AddLine(-50, 50 - cornerRadius, -50, -50 + cornerRadius);
            // The circle has radius 2.5, with side wings from 2.5 out to 7 and a fin from the top
            // of the circle up to y -6. StartFigure keeps each stroke from joining the one before
            // it.
            flightPathVectorPath = new System.Drawing.Drawing2D.GraphicsPath();
            flightPathVectorPath.AddEllipse(-2.5f, -2.5f, 5f, 5f);
            flightPathVectorPath.AddLine(-7f, 0f, -2.5f, 0f);
            flightPathVectorPath.StartFigure();
            flightPathVectorPath.AddLine(7f, 0f, 2.5f, 0f);
            flightPathVectorPath.StartFigure();
            flightPathVectorPath.AddLine(0f, -2.5f, 0f, -6f);
            // A trapezoid 36 units wide at its top edge and 42 at its base, 5 units tall, with a
            // vertical centre stroke.
            deviationSymbolPath = new System.Drawing.Drawing2D.GraphicsPath();
            deviationSymbolPath.AddLines(new System.Drawing.PointF[] {
                    new System.Drawing.PointF(-18f, 0f),
                    new System.Drawing.PointF(18f, 0f),
                    new System.Drawing.PointF(21f, 5f),
                    new System.Drawing.PointF(-21f, 5f),
                    new System.Drawing.PointF(-18f, 0f)
                });
            deviationSymbolPath.AddLine(0, 0, 0, 5);
            // A triangle with its base on the radius-50 circle and its tip at 45 pointing toward
            // the centre; the bank scale fills it at the zero mark.
            System.Drawing.Point[] pointerPoints = {
                    new Point(-3, -50),
                    new Point(3, -50),
                    new Point(0, -45),
                };
            bankPointerPath = new System.Drawing.Drawing2D.GraphicsPath();
            bankPointerPath.AddLines(pointerPoints);
            // Two mirrored brackets from x 13 to 20 on each side. Each has a 3-unit leg hanging
            // down at its inner end and three short diagonal ticks rising from the bar;
            // StartFigure keeps the ticks separate.
            pitchBugPath = new System.Drawing.Drawing2D.GraphicsPath();
            pitchBugPath.AddLines(new System.Drawing.PointF[] {
                    new System.Drawing.PointF(-13f, 3f),
                    new System.Drawing.PointF(-13f, 0f),
                    new System.Drawing.PointF(-20f, 0f)
                });
            pitchBugPath.StartFigure();
            pitchBugPath.AddLine(-14, 0, -16, -2);
            pitchBugPath.StartFigure();
            pitchBugPath.AddLine(-16, 0, -18, -2);
            pitchBugPath.StartFigure();
            pitchBugPath.AddLine(-18, 0, -20, -2);
            pitchBugPath.StartFigure();
            pitchBugPath.AddLines(new PointF[] {
                    new System.Drawing.PointF(13f, 3f),
                    new System.Drawing.PointF(13f, 0f),
                    new System.Drawing.PointF(20f, 0f)
                });
            pitchBugPath.StartFigure();
            pitchBugPath.AddLine(14, 0, 16, -2);
            pitchBugPath.StartFigure();
            pitchBugPath.AddLine(16, 0, 18, -2);
            pitchBugPath.StartFigure();
            pitchBugPath.AddLine(18, 0, 20, -2);
            // A closed triangle with its tip at y -45 and its base at -40, sitting just inside the
            // bank scale; PaintInstrument rotates it with roll.
            rollPointerPath = new System.Drawing.Drawing2D.GraphicsPath();
            rollPointerPath.AddLines(new System.Drawing.Point[]{
                new Point(-4, -40),
                new Point(0, -45),
                new Point(4, -40),
                new Point(-4, -40)
            });
            // PitchToHeight(5) gives 10, so the chevron arms drop 10 units from the centre out to
            // x ±35 and come back in along the same level to x ±20.
            float height = PitchToHeight(5);
            float widthAABB = 35;
            float widthTri = 20;
            chevronAircraftPath = new GraphicsPath();
            chevronAircraftPath.AddLines(new PointF[]{
                new PointF(0, 0),
                new PointF(-widthAABB, height),
                new PointF(-widthTri, height),
                new PointF(0, 0)
            });
            chevronAircraftPath.AddLines(new PointF[]{
                new PointF(0, 0),
                new PointF(widthAABB, height),
                new PointF(widthTri, height),
                new PointF(0, 0)
            });

            // Small arrowheads pointing outward, placed just past the chevron arm ends at x ±37 to
            // ±40 and 2 units above and below the arm tip height.
            flightPathDirectorWingsPath = new GraphicsPath();
            flightPathDirectorWingsPath.AddLines(new PointF[]{
                new PointF(-widthAABB - 2, height),
                new PointF(-widthAABB - 5, height - 2),
                new PointF(-widthAABB - 5, height + 2),
                new PointF(-widthAABB - 2, height),
            });
            flightPathDirectorWingsPath.CloseFigure();
            flightPathDirectorWingsPath.AddLines(new PointF[] {
                new PointF(widthAABB + 2, height),
                new PointF(widthAABB + 5, height - 2),
                new PointF(widthAABB + 5, height + 2),
                new PointF(widthAABB + 2, height),
            });

            // Two thin filled slivers that follow the chevron arms, offset 1.5 to 3.5 units from
            // the centre and ending just beyond the arm tips.
            flightPathDirectorPath = new GraphicsPath();
            flightPathDirectorPath.AddLines(new PointF[]{
                new PointF(-1.5f,0),
                new PointF(-widthAABB-1.5f, height),
                new PointF(-widthAABB-5.2f, height - 2.7f),
                new PointF(-3.5f, 0),
                new PointF(-1.5f,0)
            });
            flightPathDirectorPath.CloseFigure();
            flightPathDirectorPath.AddLines(new PointF[]{
                new PointF(1.5f,0),
                new PointF(widthAABB+1.5f, height),
                new PointF(widthAABB+5.2f, height - 2.7f),
                new PointF(3.5f, 0),
                new PointF(1.5f,0)
            });
        }
        /// <summary>
        /// Subtracts 360 once from anything above 180, so 270 becomes -90 and 400 becomes 40. 180
        /// and values at or below it are returned unchanged.
        /// </summary>
        public double NormalizeAngle(double angle)
        {
            if (angle <= 180.0)
                return angle;
            else
                return -360 + angle;
        }
        public Zentenor429.DataFlags AttitudeFlag
        {
            get { return attitudeFlag; }
            set
            {
                if (AttitudeFlag != value)
                {
                    attitudeFlag = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// FW makes PaintInstrument draw only the ATT failure flag in place of sky, ladder and
        /// pointers, while the bank scale and symbols are still drawn.
        /// </summary>
        public bool IsAttitudeInvalid
        {
            get { return this.AttitudeFlag == Zentenor429.DataFlags.FW; }
        }
        /// <summary>
        /// NCD skips the whole attitude block, including the failure flag, leaving just the bank
        /// scale and the fixed symbols on the background.
        /// </summary>
        public bool IsAttitudeTest
        {
            get { return this.AttitudeFlag == Zentenor429.DataFlags.NCD; }
        }
        public BeldaLor.TCASRAEnum TcasRaState
        {
            get { return tcasRaState; }
            set
            {
                if (value != TcasRaState)
                {
                    tcasRaState = value;
                    needsRedraw = true;
                }
            }
        }
        public bool ShowTcasRa
        {
            get { return showTcasRa; }
            set
            {
                if (value != ShowTcasRa)
                {
                    showTcasRa = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// Strings compare by value here, so setting an equal string again does not request a
        /// redraw.
        /// </summary>
        public string CenterAnnunciation
        {
            get { return centerAnnunciation; }
            set
            {
                if (centerAnnunciation == value) return;
                centerAnnunciation = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// NaN is ignored and the last pitch stays on screen. Changes are compared at two decimals,
        /// so going from 5.001 to 5.004 does not repaint. The stored value is passed through
        /// NormalizeAngle first.
        /// </summary>
        public double Pitch
        {
            get { return pitch; }
            set
            {
                if (double.IsNaN(value)) return;
                if (Math.Round(pitch, 2) != Math.Round(value, 2))
                {
                    pitch = NormalizeAngle(value);
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// Compared at three decimals, with no NaN guard; PaintInstrument moves the slip box by
        /// half this value.
        /// </summary>
        public double LateralOffset
        {
            get { return lateralOffset; }
            set
            {
                if (Math.Round(lateralOffset, 3) != Math.Round(value, 3))
                {
                    lateralOffset = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// Same rules as Pitch: NaN is dropped, two-decimal change test, and the stored value is
        /// normalized into the range -180 to 180.
        /// </summary>
        public double Roll
        {
            get { return roll; }
            set
            {
                if (double.IsNaN(value)) return;
                if (Math.Round(roll, 2) != Math.Round(value, 2))
                {
                    roll = NormalizeAngle(value);
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// PaintInstrument multiplies this by 12 for the deviation symbol's x position, so a value
        /// of 1 moves it 12 units right.
        /// </summary>
        public double LocalizerDeviation
        {
            get { return localizerDeviation; }
            set
            {
                if (Math.Round(localizerDeviation, 2) != Math.Round(value, 2))
                {
                    localizerDeviation = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// PaintInstrument adds 12 to this value when it places the deviation symbol vertically.
        /// </summary>
        public double RadioAltitude
        {
            get { return radioAltitude; }
            set
            {
                if (Math.Round(radioAltitude, 2) != Math.Round(value, 2))
                {
                    radioAltitude = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// The deviation symbol is drawn only while this is 2500 or less.
        /// </summary>
        public int FlareAltitude
        {
            get { return flareAltitude; }
            set
            {
                if (FlareAltitude == value) return;
                flareAltitude = value;
                needsRedraw = true;
            }
        }
        public int ModeIndex
        {
            get { return modeIndex; }
            set
            {
                if (modeIndex == value) return;
                modeIndex = value;
                needsRedraw = true;
            }
        }
        public bool ShowRadioAltitude
        {
            get { return showRadioAltitude; }
            set
            {
                if (showRadioAltitude == value) return;
                showRadioAltitude = value;
                needsRedraw = true;
            }
        }
        public bool ShowFlightDirector
        {
            get { return showFlightDirector; }
            set
            {
                if (showFlightDirector == value) return;
                showFlightDirector = value;
                needsRedraw = true;
            }
        }
        public bool ShowTrackBug
        {
            get { return showTrackBug; }
            set
            {
                if (showTrackBug == value) return;
                showTrackBug = value;
                needsRedraw = true;
            }
        }
        public bool ShowHeadingMode
        {
            get { return showHeadingMode; }
            set
            {
                if (showHeadingMode == value) return;
                showHeadingMode = value;
                needsRedraw = true;
            }
        }
        public bool ShowLocalizer
        {
            get { return showLocalizer; }
            set
            {
                if (showLocalizer == value) return;
                showLocalizer = value;
                needsRedraw = true;
            }
        }
        public bool ShowFlightPath
        {
            get { return showFlightPath; }
            set
            {
                if (showFlightPath == value) return;
                showFlightPath = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// Compared against Pitch when the director pitch bar and the heading-mode symbol are
        /// placed.
        /// </summary>
        public double FlightPathAngle
        {
            get
            {
                return flightPathAngle;
            }
            set
            {
                if (double.IsNaN(value)) return;
                if (Math.Round(flightPathAngle, 2) != Math.Round(value, 2))
                {
                    flightPathAngle = value;
                    needsRedraw = true;
                }
            }
        }
        public double TrackAngle
        {
            get
            {
                return trackAngle;
            }
            set
            {
                if (double.IsNaN(value)) return;
                if (Math.Round(trackAngle, 2) != Math.Round(value, 2))
                {
                    trackAngle = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// Uses an exact comparison, unlike the rounded checks on the other double properties, so
        /// any tiny change requests a redraw.
        /// </summary>
        public double GlideSlopeDeviation
        {
            get
            {
                return GlideSlopeDeviationRaw;
            }
            set
            {
                if (value != GlideSlopeDeviationRaw)
                {
                    GlideSlopeDeviationRaw = value;
                    needsRedraw = true;
                }
            }
        }
        public Zentenor429.DataFlags GlideSlopeFlag
        {
            get
            {
                return GlideSlopeFlagRaw;
            }
            set
            {
                if (value != GlideSlopeFlagRaw)
                {
                    GlideSlopeFlagRaw = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// Null to null and value to value within 0.005 are ignored; switching between null and a
        /// value always requests a redraw.
        /// </summary>
        public double? SelectedPitch
        {
            get
            {
                return selectedPitch;
            }
            set
            {
                if (value.HasValue && selectedPitch.HasValue && Math.Round((double)selectedPitch, 2) == Math.Round((double)value, 2))
                    return;
                else if (!value.HasValue && !selectedPitch.HasValue)
                    return;

                selectedPitch = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// Painted as an angle through PitchToHeight, so 3 moves the flight path vector 6 units up.
        /// </summary>
        public float VerticalSpeed
        {
            get
            {
                return verticalSpeed;
            }
            set
            {
                if (Math.Round(verticalSpeed, 2) != Math.Round(value, 2))
                {
                    verticalSpeed = value;
                    needsRedraw = true;
                }
            }
        }
        public float LateralAcceleration
        {
            get
            {
                return lateralAcceleration;
            }
            set
            {
                if (Math.Round(lateralAcceleration, 2) != Math.Round(value, 2))
                {
                    lateralAcceleration = value;
                    needsRedraw = true;
                }
            }
        }
        /// <summary>
        /// Any exception in painting is logged and swallowed, so the frame stays as far as it was
        /// drawn and the control keeps running.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                PaintInstrument(e);
            }
            catch (Exception ex)
            {
                Startup.LogException(ex);
            }
        }
        /// <summary>
        /// Calculates the pitch scale height for a given angle 
        /// </summary>
        private float PitchToHeight(double degrees)
        {
            // Two units per degree, so 10 degrees is 20 units and the 100-unit face shows about
            // ±25 degrees around the centre.
            return (float)(degrees * 2);
        }
        protected void PaintInstrument(PaintEventArgs args)
        {
            base.OnPaint(args);
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            Graphics graphics = args.Graphics;
            DisplayForm.instance.ApplyTextQuality(graphics);
            graphics.Clear(Palette.tftBackground);
            // Scales the client area to 100 by 100 units and then moves the origin to the centre,
            // which makes every path coordinate line up with the face.
            graphics.ScaleTransform(this.Width / 100f, this.Height / 100f);
            graphics.TranslateTransform(50, 50);

            // This state holds the centred, scaled frame, and later steps restore to it so
            // rotations and clips do not leak into the next layer.
            GraphicsState state = graphics.Save();
            if (!this.IsAttitudeTest)
            {
                if (this.IsAttitudeInvalid)
                {
                    // The failure flag is drawn 25 units above the centre, and the transform goes
                    // back afterwards so the rest of the face is unaffected.
                    graphics.TranslateTransform(0f, -25f);
                    primaryFlightDisplay.DrawFailureFlag(graphics, "ATT", 2.0);
                    graphics.Restore(state);
                    graphics.Save();
                }
                else
                {
                    // The rotation comes before the pitch shift, so the horizon slides along the
                    // rotated vertical. With Pitch 10 the horizon moves 20 units down the screen.
                    // The 200-unit rectangles stay large enough to cover the face at any bank.
                    graphics.SetClip(attitudeClipPath);
                    graphics.RotateTransform((float)-Roll);

                    graphics.TranslateTransform(0f, PitchToHeight(Pitch));
                    graphics.FillRectangle(Palette.attitudeSkyBrush, -100, -200, 200, 200);
                    graphics.FillRectangle(Palette.attitudeGroundBrush, -100, 0, 200, 200);
                    //draw the horizon line
                    graphics.DrawLine(thinWhitePen, -150, 0, 150, 0);
                    //for clipping reset everything
                    graphics.Restore(state);
                    state = graphics.Save();
                    // The ladder clip is a radius-50 circle centred 10 units below the origin,
                    // joined with the lower half of the face, so rungs near the top corners are
                    // cut off.
                    using (GraphicsPath clp = new GraphicsPath())
                    {
                        clp.AddEllipse(-50, -40, 100, 100);
                        graphics.SetClip(clp);
                    }
                    graphics.SetClip(new Rectangle(-50, 0, 100, 50), CombineMode.Union);
                    graphics.RotateTransform((float)-Roll);

                    graphics.TranslateTransform(0f, PitchToHeight(Pitch));

                    // Draws 20 rungs at 2.5 degree steps starting 10 steps below the current
                    // pitch. With Pitch 7, (int)(7 / 2.5) is 2, minus 10 gives -8, so the rungs
                    // run from -20 to 27.5 degrees. Zero is skipped because the horizon line is
                    // drawn separately.
                    int number = (int)(Pitch / 2.5);
                    //center
                    number -= 10;
                    for (int index = 0; index < 20; ++index)
                    {
                        float val = 2.5f * (number + index);
                        float pos = -PitchToHeight(val);
                        if (val != 0)
                        {
                            float lineWidth = 20;
                            // Multiples of 10 get the full 40-unit rung with labels on both sides.
                            // Multiples of 5 get a 26.7-unit rung, and the other 2.5 steps get a
                            // 10-unit tick.
                            if (val % 10 == 0)
                            {
                                RectangleF pos2 = new RectangleF(-lineWidth - 7, pos - 2, 7, 7);
                                String text = Math.Abs(val).ToString();
                                // draw a line like {   ##   }
                                DrawText(graphics, text, this.pitchScaleFont, Brushes.White, pos2, format);
                                // Moves the label box from x -27 to x 20.5, just past the right
                                // end of the 20-unit half rung.
                                pos2.X += lineWidth * 2 + 7.5f;
                                DrawText(graphics, text, this.pitchScaleFont, Brushes.White, pos2, format);
                            }
                            else if (val % 5 == 0)
                                lineWidth /= 1.5f;
                            else
                                lineWidth /= 4;
                            // The darker shadow line is drawn first and runs a little longer, so
                            // the white rung shows an outline over both sky and ground.
                            graphics.DrawLine(shadowPen, -lineWidth - 0.2f, pos, lineWidth + 0.5f, pos);
                            graphics.DrawLine(whitePen, -lineWidth, pos, lineWidth, pos);
                        }
                    }
                    graphics.Restore(state);

                    // Picks the label for the captain or first officer side, using index 0 or 1.
                    // The symbol sits at x = 12 × LocalizerDeviation and y = 8 + 36 ×
                    // (RadioAltitude + 12) / 200, capped at 42. RadioAltitude 0 gives y 10.16, and
                    // from 188 up it stays at 42. The two magenta lines run from the symbol down
                    // to 42 units below it.
                    if (!(primaryFlightDisplay.zentenorLabels[Zentenor429.DataLabelsEnum.PRIM1_664_Label][primaryFlightDisplay.isCaptainSide ? 0 : 1].Flag == Zentenor429.DataFlags.FW)
                        && ShowRadioAltitude && FlareAltitude <= 2500)
                    {
                        float dev = (float)(LocalizerDeviation * 12);
                        double distm = RadioAltitude + 12;
                        float y;
                        if (distm < 300.0)
                        {
                            y = (float)(8.0 + 36.0 * (distm / 200.0));
                        }
                        else
                        {
                            y = 42;
                        }
                        if (y > 42)
                            y = 42.0f;
                        graphics.TranslateTransform(dev, y);
                        graphics.DrawLine(magentaPen, -1, 5, -1, 42);
                        graphics.DrawLine(magentaPen, 1, 5, 1, 42);
                        graphics.DrawPath(deviationPen, deviationSymbolPath);
                        //restore value
                        graphics.TranslateTransform(-dev, -y);
                    }
                    // These red shapes are drawn in the unrotated, unshifted frame: one opens
                    // downward from y 0 and one opens upward from y -10, leaving a 10-unit band
                    // between them.
                    if (ShowTcasRa)
                    {
                        float height2 = 0;
                        PointF[] points2 = new PointF[4] {
                        new PointF(-15, 50 + height2),
                        new PointF(-3, height2),
                        new PointF(3, height2),
                        new PointF(15, 50 + height2)
                    };
                        graphics.DrawLines(raPen, points2);
                        height2 = -10;
                        PointF[] points3 = new PointF[4] {
                        new PointF(-15, -50 + height2),
                        new PointF(-3, height2),
                        new PointF(3, height2),
                        new PointF(15, -50 + height2)
                    };
                        graphics.DrawLines(raPen, points3);
                    }
                    // Shifts by pitch as the sky does, then puts the apex at 2 × VerticalSpeed.
                    // Descend states draw legs opening downward and climb states draw them opening
                    // upward; None and Traffic draw nothing here.
                    if (TcasRaState != TCASRAEnum.None && TcasRaState != TCASRAEnum.Traffic)
                    {
                        state = graphics.Save();
                        graphics.TranslateTransform(0f, PitchToHeight(Pitch));

                        if (TcasRaState == TCASRAEnum.Descend || TcasRaState == TCASRAEnum.IncreaseDescend)
                        {
                            float height2 = -PitchToHeight(-VerticalSpeed);
                            PointF[] points2 = new PointF[] {
                            new PointF(-15, 50 + height2),
                            new PointF(-3, height2),
                            new PointF(3, height2),
                            new PointF(15, 50 + height2)
                        };
                            graphics.DrawLines(raPen, points2);
                        }
                        else if (TcasRaState == TCASRAEnum.IncreaseClimb || TcasRaState == TCASRAEnum.Climb)
                        {
                            float height2 = -PitchToHeight(-VerticalSpeed);
                            PointF[] points3 = new PointF[] {
                            new PointF(-15, -50 + height2),
                            new PointF(-3, height2),
                            new PointF(3, height2),
                            new PointF(15, -50 + height2)
                        };
                            graphics.DrawLines(raPen, points3);
                        }
                        graphics.Restore(state);
                    }


                    // Clears the clip and turns the frame by roll, so the roll pointer and the
                    // slip box turn with the bank. The pointer is filled orange from 35 degrees
                    // either way. The slip box at y -40 shifts by half of LateralOffset, so an
                    // offset of 4 moves it 2 units.
                    state = graphics.Save();
                    //draws the scale
                    graphics.ResetClip();
                    graphics.RotateTransform((float)-Roll);
                    if (Math.Abs(Roll) >= 35)
                    {
                        //fill triangle to indicate bank to high
                        graphics.FillPath(Palette.orangeBrush, rollPointerPath);
                    }
                    else
                    {
                        graphics.DrawPath(thinWhitePen, rollPointerPath);
                    }
                    //draw slip indication rectamgle
                    graphics.DrawRectangle(thinWhitePen, -4f + (float)(LateralOffset * 0.5), -40, 8, 2);
                }
            }
            #region Draw Bank Lines
            // The bank scale is drawn in every attitude state, because it sits outside the
            // attitude block. Each pass restores before rotating so the angles do not add up. The
            // ±30 marks start at 55 instead of 50, which makes them longer.
            int[] arr = new int[] { 60, 45, 30, 20, 10, 0, -10, -20, -30, -45, -60 };
            for (int index2 = 0; index2 < arr.Length; ++index2)
            {
                graphics.Restore(state);
                state = graphics.Save();
                graphics.RotateTransform((float)arr[index2]);
                if (arr[index2] == 0)
                {
                    graphics.FillPath(Brushes.White, bankPointerPath);
                }
                else
                {
                    int length = Math.Abs(arr[index2]) == 30 ? -55 : -50;
                    graphics.DrawLine(shadowPen, 0, length - 0.2f, 0f, -44.5f);
                    graphics.DrawLine(whitePen, 0, length, 0, -45);
                }
            }
            #endregion
            //restore changes from bank
            graphics.Restore(state);
            // Restores the frame from before the roll rotation, so everything after this point is
            // fixed to the screen.
            state = graphics.Save();
            #region AP Indicator
            // A 12-unit coloured disc covered by an 11-unit background disc leaves a thin ring in
            // the top-right corner. The label inside is stretched 1.5 times vertically; ModeIndex
            // 1 draws "OM" in the blue brush.
            if (ModeIndex != 0)
            {
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Center;

                graphics.FillEllipse(markerBrushes[ModeIndex - 1], 35, -47, 12, 12);
                graphics.FillEllipse(Palette.tftBackgroundBrush, 35.5f, -46.5f, 11f, 11f);
                graphics.TranslateTransform(35f, -47f);
                graphics.ScaleTransform(1, 1.5f);
                RectangleF layoutRectangle = new RectangleF(0.9f, -1.2f, 11, 11);
                graphics.DrawString(markerLabels[ModeIndex - 1], markerFont, markerBrushes[ModeIndex - 1], layoutRectangle, format);
            }
            graphics.Restore(state);
            #endregion

            #region Draw Direction Indicator
            state = graphics.Save();
            // Heading mode shows the chevron; otherwise the two L-shaped wings are filled with the
            // background colour and outlined white.
            if (ShowHeadingMode)
            {
                graphics.FillPath(Brushes.Black, chevronAircraftPath);
                graphics.DrawPath(whitePen, chevronAircraftPath);
            }
            else
            {
                graphics.FillPath(Palette.tftBackgroundBrush, aircraftSymbolPath);
                graphics.DrawPath(whitePen, aircraftSymbolPath);
            }
            // The offset is worked out in the screen frame and then turned by roll by hand. lat is
            // -2.5 × LateralAcceleration and y is -2 × VerticalSpeed. With Roll 0,
            // LateralAcceleration 4 and VerticalSpeed 3 this gives (-10, -6), and with Roll 90 the
            // same inputs give (-6, 10).
            if (primaryFlightDisplay.efisData.FPV && ShowFlightPath)
            {
                float lat = -100f * LateralAcceleration / 40f;
                float y = -PitchToHeight(VerticalSpeed);
                double theta = Roll * Math.PI / 180.0;
                double sinT = Math.Sin(-theta);
                double cosT = Math.Cos(-theta);
                float newX = (float)(lat * cosT - y * sinT);
                float newY = (float)(y * cosT + lat * sinT);

                graphics.TranslateTransform(newX, newY);
                graphics.DrawPath(whitePen, flightPathVectorPath);
                //restore values
                graphics.TranslateTransform(-newX, -newY);
            }
            // With the extended feature on, the bug follows the glideslope deviation and only
            // while its flag is NO, and the selected pitch bug is not drawn. Without it, the bug
            // marks SelectedPitch relative to Pitch: 8 against 5 places it 6 units above the
            // centre.
            if (this.primaryFlightDisplay.extendedFeatureEnabled)
            {
                if (GlideSlopeFlag == Zentenor429.DataFlags.NO)
                {
                    float height2 = -PitchToHeight(GlideSlopeDeviation);
                    graphics.TranslateTransform(0f, height2);
                    graphics.DrawPath(pitchBugPen, pitchBugPath);
                    graphics.TranslateTransform(0f, -height2);
                }
            }
            //orange director
            else if (SelectedPitch.HasValue && ShowFlightPath)
            {
                float height2 = -PitchToHeight(SelectedPitch.Value - Pitch);
                graphics.TranslateTransform(0f, height2);
                graphics.DrawPath(pitchBugPen, pitchBugPath);
                graphics.TranslateTransform(0f, -height2);
            }
            // Blanks a 3-unit square at the centre for the wing symbol; its white outline is drawn
            // at the end so it stays above the director bars.
            if (!ShowHeadingMode)
            {

                graphics.FillRectangle(Palette.tftBackgroundBrush, -1.5f, -1.5f, 3f, 3f);
            }
            #endregion

            // When this is set, only the orange "FD" box in the top-right corner is drawn, and the
            // else-if chain below skips every director symbol.
            if (ShowFlightDirector)
            {
                RectangleF flagRect = new RectangleF(31f, -45f, 18f, 9f);
                graphics.DrawRectangle(flagBoxPen, flagRect.X, flagRect.Y, flagRect.Width, flagRect.Height);
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                flagRect.Y += 2f;
                DrawText(graphics, "FD", this.flagFont, Palette.orangeBrush, flagRect, format);
            }

            #region Flight director
            else if (this.ShowHeadingMode)
            {
                // Turns the director symbol by TrackAngle - Roll and shifts it by twice
                // FlightPathAngle - Pitch, then restores and saves again so the centre text that
                // follows is drawn untransformed.
                if (ShowLocalizer && ShowTrackBug && ShowFlightPath)
                {
                    graphics.RotateTransform((float)(TrackAngle - Roll));
                    graphics.TranslateTransform(0f, -PitchToHeight(FlightPathAngle - Pitch));
                    graphics.DrawPath(magentaPen, flightPathDirectorWingsPath);
                    graphics.FillPath(Palette.magentaBrush, flightPathDirectorPath);
                    graphics.Restore(state);
                    state = graphics.Save();
                }
            }
            else
            {
                #region Pitch
                // The horizontal bar sits at -2 × (FlightPathAngle - Pitch), held within ±45
                // units. FlightPathAngle 3 with Pitch 1 puts it 4 units above the centre, and a
                // 30-degree gap is held at 45 units.
                if (ShowLocalizer && ShowFlightPath)
                {
                    float height3 = -PitchToHeight(FlightPathAngle - Pitch);

                    if (height3 > 45) height3 = 45;
                    else if (height3 < -45) height3 = -45;
                    graphics.DrawLine(flightDirectorShadowPen, -25f, height3, 25f, height3);
                    graphics.DrawLine(flightDirectorBarPen, -25f, height3, 25f, height3);
                }
                #endregion
                #region Roll
                // The vertical bar sits at 100 × (TrackAngle - Roll) / 90, held within ±45 units,
                // so a 9-degree difference puts it 10 units right of centre.
                if (ShowTrackBug && ShowFlightPath)
                {
                    float width = 100f * (float)(TrackAngle - Roll) / 90;
                    if (width > 45) width = 45;
                    else if (width < -45) width = -45;
                    graphics.DrawLine(flightDirectorShadowPen, width, -25f, width, 25f);
                    graphics.DrawLine(flightDirectorBarPen, width, -25f, width, 25f);
                }
                #endregion
            }

            if (!ShowHeadingMode)
                graphics.DrawRectangle(whitePen, -1.5f, -1.5f, 3f, 3f);
            #endregion
            // The text box spans x -20 to 20 and y -18 to 2, so the text is centred a little above
            // the aircraft symbol.
            if (CenterAnnunciation != null)
            {
                RectangleF layoutRectangle = new RectangleF(-20f, -18f, 40f, 20f);
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                DrawText(graphics, CenterAnnunciation, this.annunciationFont, Palette.orangeBrush, layoutRectangle, format);

            }
            // DrawOverlay comes last so its content lies over every layer of the instrument.
            format.Dispose();
            DrawOverlay(graphics, primaryFlightDisplay.GetOverlayState());
        }
    }
}
