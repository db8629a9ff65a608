/*
 * Draws a vertical airspeed tape in a 16 by 97.2 logical-unit space. It has a scrolling scale
 * centred on CurrentSpeed, rolling digit wheels inside a pointer box, and bugs, limit bars, a
 * trend arrow and labels, all placed by SpeedToY. Callers push values through the property
 * setters, which ignore changes below a rounding threshold and otherwise set needsRedraw.
 * SetTargets splits a flat label/speed array into the parallel arrays TargetLabels and
 * TargetSpeeds. OnPaint reads all this state on each paint and draws a failure flag instead of the
 * tape while DataStatus is FW, which it is until a caller sets another value. Two timestamps drive
 * time-limited effects: a ten-second box around the Mach/GS readout and a six-second blink of the
 * pointer outline.
 */
using System;
using ObdeTro;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BeldaLor;
using System.Drawing.Drawing2D;

namespace Gauges
{
    using B = DisplayForm;
    using C = BeldaLor.util;
    using T = Palette;
    using U = System.Drawing.Color;
    using V = System.Drawing.Brushes;
    using X = System.DateTime;
    using Y = PrimaryFlightDisplay;
    internal sealed class SpeedTapeControl: DisplayBase {
        public double DisplayedSpeed; // target speed shown above the tape
        private double speedTrend;
        private double bugSpeed;
        private double targetMach;
        double minimumSpeed;
        double maximumSpeed;
        double selectedSpeed;
        double secondarySpeed;
        double machNumber;
        double referenceSpeed;
        double groundSpeed;
        double rotationSpeed;

        /// <summary>
        /// Time after which the box around the Mach or GS readout is no longer drawn; MinValue
        /// means no box is pending.
        /// </summary>
        DateTime highlightBoxUntil = DateTime.MinValue;

        /// <summary>
        /// Moment Highlighted last became true. For six seconds after it the pointer outline
        /// blinks, then OnPaint resets it to MinValue.
        /// </summary>
        DateTime highlightStart = DateTime.MinValue;

        /// <summary>
        /// Null hides the white outlined bug that OnPaint draws for this value.
        /// </summary>
        double? bugTarget = null;
        /// <summary>
        /// Starts at 45, the lower bound that the CurrentSpeed setter enforces.
        /// </summary>
        private double currentSpeed = 45;
        /// <summary>
        /// Starts as FW, so the failure flag is shown until a caller sets another status.
        /// </summary>
        private Zentenor429.DataFlags dataStatus = Zentenor429.DataFlags.FW;
        /// <summary>
        /// Array last accepted by SetTargets, kept to skip rebuilding when an equal array arrives.
        /// </summary>
        private double[] lastTargets = null;
        private bool showMach = false;
        private Pen whitePen = new Pen(Color.White, 0.4f);
        private Pen pointerPen = new Pen(Color.White, 0.4f);
        private Pen referencePen = new Pen(Color.White, 0.4f);
        private Pen trendPen = new Pen(T.magenta, 0.4f);
        private Pen trendLinePen = new Pen(T.magenta, 0.6f);
        private Pen bugPen = new Pen(T.green, 0.3f);
        private Pen redDashPen = new Pen(T.redBrush, 1f);
        private Pen yellowPen = new Pen(Brushes.Yellow, 0.3f);
        private Pen trendArrowPen = new Pen(T.greenBrush, 0.5f);
        private Pen backgroundPen = new Pen(T.tftBackground, 1f);
        private Font smallFont = new Font(B.DisplayFont, 3, GraphicsUnit.Pixel);
        private Font scaleFont = new Font(B.DisplayFont, 4, GraphicsUnit.Pixel);
        private Font targetFont = new Font(B.DisplayFont, 6, GraphicsUnit.Pixel);
        private Font groundSpeedFont = new Font(B.DisplayFont, 6, GraphicsUnit.Pixel);
        private Font labelFont = new Font(B.DisplayFont, 4, GraphicsUnit.Pixel);
        private Font warningFont = new Font(B.DisplayFont, 2.7f, GraphicsUnit.Pixel);
        internal double[] VSpeeds;
        internal double ApproachSpeed;
        public bool ShowMinMaxSpeeds;
        /// <summary>
        /// Logical units per 10 kt, about 5.769. Seven steps (40.38) reach just past the ±40 tape
        /// edge, so the tape shows about 69 kt either side of the current speed.
        /// </summary>
        private static readonly float TickSpacing = 30 / 5.2f;

        private StringFormat format = new StringFormat();

        /// <summary>
        /// Box around the digit wheels, built in the constructor around the centre line y = 0.
        /// </summary>
        GraphicsPath pointerPath;
        GraphicsPath trendMarkerPath;

        GraphicsPath bugMarkerPath;

        /// <summary>
        /// Label strings parallel to TargetSpeeds, both rebuilt together by SetTargets.
        /// </summary>
        internal string[] TargetLabels;

        internal double[] TargetSpeeds;
        private bool highlighted = false;
        /// <summary>
        /// Digit wheels chained ones to tens to hundreds, all painted from CurrentSpeed.
        /// </summary>
        NumberWheel onesWheel;
        NumberWheel tensWheel;
        NumberWheel hundredsWheel;
        private bool machShown = false;
        CockpitPanelBase panel;
        private bool compactMode;
        /// <summary>
        /// All paths and wheel positions are in logical units relative to the tape centre line (y =
        /// 0), before OnPaint's scale and translate.
        /// </summary>
        public SpeedTapeControl(CockpitPanelBase panel, bool compactMode) {
            this.panel = panel;
            this.compactMode = compactMode;
            this.DoubleBuffered = true;
            pointerPath = new GraphicsPath();
            // Box from x -1 to 7.5 and y -5 to 5, with a point out to x 9 on the centre line. The
            // repeated first point closes the outline.
            pointerPath.AddLines(new PointF[] {
                new PointF(9, 0), new PointF(7.5f, -1.5f), new PointF(7.5f, -5), new PointF(-1, -5), new PointF(-1, 5), new PointF(7.5f, 5), new PointF(7.5f, 1.5f), new PointF(9, 0)
            });

            trendMarkerPath = new GraphicsPath();
            // Small tab from x 9 to 14 that marks BugSpeed in compact mode.
            trendMarkerPath.AddLines(new PointF[] {
                new PointF(9, 0), new PointF(11, -1.5f), new PointF(14, -1.5f), new PointF(14, 1.5f), new PointF(11, 1.5f), new PointF(9, 0)
            });

            bugMarkerPath = new GraphicsPath();
            // Notched marker with its tip at x 9.3. The same coordinates are drawn inline in
            // OnPaint for the REF marker and BugTarget.
            bugMarkerPath.AddLines(new PointF[] {
                new PointF(13, -1), new PointF(13, 1), new PointF(10.5f, 1), new PointF(9.3f, 0), new PointF(10.5f, -1f), new PointF(13, -1)
            });

            Font wheelFont = new Font(B.DisplayFont, 6, FontStyle.Regular, GraphicsUnit.Pixel);
            var wheelTop = -5f;
            var wheelHeight = 10f;
            // Each wheel is given the next-lower wheel and its place value of 1, 10 or 100. Only
            // the hundreds wheel uses AlwaysLeadingZeroes.
            onesWheel = new NumberWheel(wheelFont, null, 1, 1, 1, NumberWheel.ZeroTypeEnum.None, 4.1f, wheelTop, 4f, wheelHeight, T.green);
            onesWheel.lineHeight = 5;
            tensWheel = new NumberWheel(wheelFont, onesWheel, 10, 1, 1, NumberWheel.ZeroTypeEnum.None, 1.5f, wheelTop, 4f, wheelHeight, T.green);
            hundredsWheel = new NumberWheel(wheelFont, tensWheel, 100, 1, 1, NumberWheel.ZeroTypeEnum.AlwaysLeadingZeroes, -1.1f, wheelTop, 4f, wheelHeight, T.green);
            // All three wheels get the same vertical offset, so they stay aligned inside the
            // pointer box.
            onesWheel.shiftY(1.2f);
            tensWheel.shiftY(1.2f);
            hundredsWheel.shiftY(1.2f);
            // Leaves TargetLabels and TargetSpeeds as empty arrays, so OnPaint can lock and loop
            // over them before any targets arrive.
            SetTargets(null);

            // Square caps for the outlined marker drawn 20 kt above the reference speed.
            referencePen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
        }

        /// <summary>
        /// if true: the speed pointer is drawn in orange, blinking for the first six seconds
        /// </summary>
        public bool Highlighted {
            get {
                return highlighted;
            }
            set {
                // Returning early stops a repeated true from restarting the blink window.
                if (value == highlighted) return;
                // Setting true opens the six-second blink window used by OnPaint; false clears it.
                if (value)
                    highlightStart = X.Now;
                else
                    highlightStart = X.MinValue;
                highlighted = value;
            }
        }

        public Zentenor429.DataFlags DataStatus {
            get { return dataStatus; }
            set {
                // Redraws only on an actual status change.
                if (DataStatus == value) return;
                dataStatus = value;
                needsRedraw = true;
            }
        }
        public double MinimumSpeed {
            get {
                return minimumSpeed;
            }
            set {
                // Clamps to at least 45 before comparing, so 0 is stored as 45. Changes smaller
                // than 0.005 are ignored.
                value = Math.Max(value, 45);
                if (Math.Round(minimumSpeed, 2) == Math.Round(value, 2)) return;
                minimumSpeed = value;
                needsRedraw = true;
            }
        }
        public double MaximumSpeed {
            get {
                return maximumSpeed;
            }
            set {
                // Same clamp and threshold as MinimumSpeed.
                value = Math.Max(value, 45);
                if (Math.Round(maximumSpeed, 2) == Math.Round(value, 2)) return;
                maximumSpeed = value;
                needsRedraw = true;
            }
        }
        public double? BugTarget {
            get {
                return bugTarget;
            }
            set {
                // Values equal after rounding to whole knots are ignored, as is null replacing
                // null. A change between null and a value always redraws.
                if (value.HasValue && bugTarget.HasValue && Math.Round(bugTarget.Value) == Math.Round(value.Value)) return;
                if (!value.HasValue && !bugTarget.HasValue) return;
                bugTarget = value;
                needsRedraw = true;
            }
        }
        public bool ShowMach {
            get {
                return showMach;
            }
            set {
                if (showMach == value) return;
                showMach = value;
                needsRedraw = true;
            }
        }
        private bool showGroundSpeed = false;
        public bool ShowGroundSpeed {
            get {
                return showGroundSpeed;
            }
            set {
                if (showGroundSpeed == value) return;
                showGroundSpeed = value;
                needsRedraw = true;
            }
        }

        public double SelectedSpeed {
            get {
                return selectedSpeed;
            }
            set {
                // Zero means no selected speed; OnPaint skips the red bar and the secondary speed
                // then.
                if (Math.Round(selectedSpeed, 2) == Math.Round(value, 2)) return;
                selectedSpeed = value;
                needsRedraw = true;
            }
        }
        public double SecondarySpeed {
            get {
                return secondarySpeed;
            }
            set {
                if (Math.Round(secondarySpeed, 2) == Math.Round(value, 2)) return;
                secondarySpeed = value;
                needsRedraw = true;
            }
        }
        public double ReferenceSpeed {
            get {
                return referenceSpeed;
            }
            set {
                // Compared exactly, unlike the rounded comparisons of the other speeds.
                if (value == referenceSpeed) return;
                referenceSpeed = value;
                needsRedraw = true;
            }
        }
        public double CurrentSpeed {
            get {
                return currentSpeed;
            }
            set {
                // The comparison uses the unclamped value; the stored value is then clamped to
                // 45..450, so 30 becomes 45 and 500 becomes 450.
                if (Math.Round(currentSpeed, 2) == Math.Round(value, 2)) return;
                currentSpeed = Math.Min(450, Math.Max(value, 45));
                needsRedraw = true;
            }
        }
        public double BugSpeed {
            get {
                return bugSpeed;
            }
            set {
                // Position of the magenta trend marker or line, which OnPaint pins to the tape
                // edge when out of range.
                if (Math.Round(bugSpeed, 2) == Math.Round(value, 2)) return;
                bugSpeed = value;
                needsRedraw = true;
            }
        }
        public double TargetMach {
            get {
                return targetMach;
            }
            set {
                // Shown with two decimals in the top readout when ShowMach is set.
                if (Math.Round(targetMach, 2) == Math.Round(value, 2)) return;
                targetMach = value;
                needsRedraw = true;
            }
        }
        public double SpeedTrend {
            get {
                return speedTrend;
            }
            set {
                // OnPaint scales this by TickSpacing, so 1.0 puts the arrow tip 10 kt from the
                // centre. Values within ±0.2 draw no arrow.
                if (Math.Round(speedTrend, 2) == Math.Round(value, 2)) return;
                speedTrend = value;
                needsRedraw = true;
            }
        }
        public double MachNumber {
            get {
                return machNumber;
            }
            set {
                // Three decimals, matching the ".000" format of the Mach readout.
                if (Math.Round(machNumber, 3) == Math.Round(value, 3)) return;
                machNumber = value;
                needsRedraw = true;
            }
        }
        public double GroundSpeed {
            get {
                return groundSpeed;
            }
            set {
                // Whole knots, matching the rounded ground speed readout.
                if (Math.Round(groundSpeed) == Math.Round(value)) return;
                groundSpeed = value;
                needsRedraw = true;
            }
        }
        public double RotationSpeed {
            get {
                return rotationSpeed;
            }
            set {
                // Whole knots; zero hides the outlined marker at this speed.
                if (Math.Round(rotationSpeed) == Math.Round(value)) return;
                rotationSpeed = value;
                needsRedraw = true;
            }
        }
        private bool iasDisagree = false; // ias disagree
        public bool IasDisagree {
            get {
                return iasDisagree;
            }
            set {
                // When true, OnPaint adds an orange IAS DISAGREE text near the tape bottom.
                if (value == iasDisagree) return;
                iasDisagree = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// speed bug values.
        /// Must be an even amount of entries; each even index is the label of the speed bug
        /// (0 is displayed as "UP", any other number as that number). Each odd index is the speed of the bug.
        /// 
        /// If array is null then no speed bugs are displayed
        /// </summary>
        internal void SetTargets(double[] targets) {
          // An unchanged check is possible only when both arrays exist and have equal length. A
          // null argument or a length change always rebuilds.
          if (targets != null && lastTargets != null && targets.Length == lastTargets.Length) {
            bool changed = false;
            for (int i = 0; i < targets.Length; i++) {
              if (targets[i] != lastTargets[i]) {
                changed = true;
                break;
              }
            }
            // nothing changed?
            if (!changed)
              return;
          }
          lastTargets = targets;
          // Counts pairs, so a trailing odd entry is ignored. Example: {0, 210, 5, 180} gives
          // labels "UP" and "5" with speeds 210 and 180.
          int len = targets == null ? 0 : targets.Length >> 1;
          double[] only_values = new double[len];
          string[] indoces = new string[len];
          for (int i = 0; i < len; i++) {
            // The label entry is cast to int, so 1.7 becomes "1".
            var idx = (int) targets[i * 2];
            indoces[i] = (idx == 0 ? "UP" : idx.ToString());
            only_values[i] = targets[i * 2 + 1];
          }
          // a change has happened
          TargetLabels = indoces;
          TargetSpeeds = only_values;
          needsRedraw = true;
        }


    /// <summary>
    /// Y offset from the tape centre; higher speeds get negative y, which is up on screen. Example:
    /// at CurrentSpeed 150, speed 160 gives -5.77 and 140 gives +5.77.
    /// </summary>
    private float SpeedToY(double speed) {
            return (float)(-(speed - this.CurrentSpeed) * TickSpacing / 10);
        }
        public bool ReferenceVisible {
            get {
                // Example: at current speed 150, a reference of 210 gives y -34.6 and is visible;
                // 230 gives -46.2 and is not.
                return ReferenceSpeed != 0 && Math.Abs(SpeedToY(ReferenceSpeed)) < 40;
            }
        }
        /// <summary>
        /// Draws the whole tape on each paint from the current field values. Any exception thrown
        /// while drawing is caught and ends the paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            try {
                base.OnPaint(e);
                var g = e.Graphics;
                B.instance.ApplyTextQuality(g);
                g.Clear(T.tftBackground);
                trendPen.EndCap = LineCap.Triangle;
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = StringAlignment.Far;
                // Maps the 16 by 97.2 logical area onto the control and moves the origin to x 1, y
                // 50, so the tape body spans y -40 to 40 around the centre line.
                g.ScaleTransform(Width / 16f, Height / 97.2f);
                g.TranslateTransform(1, 50f);

                var status = DataStatus;
                if (status == Zentenor429.DataFlags.FW) {
                    panel.DrawFailureFlag(g, "S\nP\nD", 1d);
                }
                else {
                    // Top readout box. The same rect is reused and moved for the bottom Mach or GS
                    // readout.
                    var rect = new RectangleF(0, -47, 11, 6.5f);
                    if (ShowMach)
                        g.DrawString(String.Format(Y.invariantFormat, "{0:.00}", TargetMach), targetFont, T.magentaBrush, rect, format);
                    else
                        g.DrawString(string.Format("{0:000}", DisplayedSpeed), targetFont, T.magentaBrush, rect, format);
                    // Near alignment holds for the bottom readouts until the tape section switches
                    // to centred text.
                    format.Alignment = System.Drawing.StringAlignment.Near;

                    // From Mach 0.4 the Mach number replaces the ground speed readout.
                    var showMachNumber = MachNumber >= 0.4;
                    var groundSpeedEnabled = B.instance.GetSetupItemValue(CockpitSetupItemsEnum.DU_MINIMUM_RADIO_ALT) != 0;
                    // Starts the ten-second box when the readout switches between Mach and GS.
                    // machShown remembers the last state, and this runs only when the setup item
                    // is nonzero.
                    if (showMachNumber != machShown && groundSpeedEnabled) {
                        machShown = showMachNumber;
                        highlightBoxUntil = X.Now.AddSeconds(10); // time until the highlight box disappears
                    }
                    if (showMachNumber) {
                        // Text at 41.5, then rect.Y moves to 42 so the box drawn from rect.Y - 0.5
                        // starts at 41.5.
                        rect.Y = 41.5f;
                        rect.Width = 100;
                        g.DrawString(string.Format("{0:.000}", MachNumber), groundSpeedFont, Brushes.White, rect, format);
                        rect.Y = 42f;
                    }
                    else if (groundSpeedEnabled) {
                        rect.Y = 41.5f;
                        // Ground speed digits are shifted 3 units right, then X is restored so the
                        // "GS" label sits at the left, half a unit lower.
                        rect.X += 3f;
                        g.DrawString(ShowGroundSpeed ? System.Math.Round(GroundSpeed).ToString() : "---", groundSpeedFont, Brushes.White, rect, format);
                        rect.X -= 3f;
                        rect.Y += 0.5f;
                        g.DrawString("GS", labelFont, Brushes.White, rect, format);
                    }

                    // The box is drawn until its deadline passes, then the deadline is cleared so
                    // the check stops.
                    if (highlightBoxUntil != X.MinValue) {
                        if (X.Now.CompareTo(highlightBoxUntil) < 0) {
                            g.DrawRectangle(whitePen, rect.X, rect.Y - 0.5f, 12, 5.5f);
                        }
                        else
                            highlightBoxUntil = X.MinValue;
                    }

                    // Limits tape drawing to the strip from y -40 to 40. It is reset only in
                    // non-compact mode, so in compact mode the clip also applies to the overlay.
                    var cliprect = new RectangleF(-1, -40, 16, 80);
                    g.SetClip(cliprect);
                    g.FillRectangle(T.grayBrush, 0, -40, 11, 80);
                    format.LineAlignment = format.Alignment = StringAlignment.Center;
                    // speed scale ticks and labels
                    int speed_idx = (int)(CurrentSpeed / 10) * 10;
                    float s = (float)(CurrentSpeed - speed_idx) * TickSpacing / 10 - 40.384615384615380f;
                    whitePen.EndCap = LineCap.NoAnchor;
                    for (int i = 0; i < 14; i++) {
                        var v = speed_idx + (7 - i) * 10;
                        // Ticks are drawn only for speeds from 30 to 450 kt; labels only on
                        // multiples of 20.
                        if (v >= 30 && v <= 450) {
                            g.DrawLine(whitePen, 9, s, 11, s);
                            if (v % 20 == 0) {
                                var srect = new RectangleF(1, s - 1.8f, 7, 3.8f);
                                g.DrawString(string.Format("{0:00}", v), scaleFont, Brushes.White, srect, format);
                            }
                        }
                        s += TickSpacing;
                    }

                    // speed trend arrow
                    if (SpeedTrend > 0.2 || SpeedTrend < -0.2) {
                        float m = CurrentSpeed < 45 ? (float)((45 - CurrentSpeed)) : 0;
                        // Example: a trend of 2 gives y -11.54, 20 kt above the centre.
                        float rocy = -(float)((SpeedTrend * TickSpacing - m)); // location of the arrow tip
                        float dir = SpeedTrend > 0 ? 1 : -1;
                        g.DrawLine(trendArrowPen, 8.5f, 0, 8.5f, rocy);
                        // The arrowhead arms sit one unit behind the tip, on the side toward the
                        // centre.
                        g.DrawLines(trendArrowPen, new PointF[] { new PointF(7.5f, rocy + dir), new PointF(8.5f, rocy), new PointF(9.5f, rocy + dir) });
                    }

                    if (ShowMinMaxSpeeds) {
                        // Red dashes run from the minimum speed down to the zero-speed position. A
                        // yellow bar with an end tick joins minimum to maximum only when maximum
                        // lies above minimum on screen.
                        float orig = SpeedToY(0);
                        float toga = SpeedToY(minimumSpeed);
                        float glim = SpeedToY(maximumSpeed);
                        yellowPen.EndCap = LineCap.Square;
                        redDashPen.DashPattern = new float[] { 1.1f, 1.1f };
                        redDashPen.Width = 1.5f;
                        g.DrawLine(redDashPen, 11.8f, toga, 11.8f, orig);
                        if (glim < toga) {
                            g.DrawLine(yellowPen, 11.5f, toga, 11.5f, glim);
                            g.DrawLine(yellowPen, 11, glim, 11.5f, glim);
                        }
                    }

                    if (SelectedSpeed != 0) {
                        // Red dashes run from the selected speed up to the tape top at -40. An
                        // optional yellow bar with an end tick runs to the secondary speed.
                        float frout = -40;
                        float rany = SpeedToY(SelectedSpeed);
                        redDashPen.DashPattern = new float[] { 1.1f, 1.1f };
                        redDashPen.Width = 1.5f;
                        g.DrawLine(redDashPen, 11.8f, rany, 11.8f, frout);
                        if (SecondarySpeed != 0) {
                            yellowPen.EndCap = LineCap.Square;
                            float secondaryY = SpeedToY(SecondarySpeed);
                            g.DrawLine(yellowPen, 11.5f, rany, 11.5f, secondaryY);
                            g.DrawLine(yellowPen, 11, secondaryY, 11.5f, secondaryY);
                        }
                    }

                    // Locks the array currently held in TargetLabels; SetTargets replaces both
                    // arrays together.
                    lock (TargetLabels) {
                        for (int i = 0; i < TargetLabels.Length; i++) {
                            float x = SpeedToY(TargetSpeeds[i]);
                            g.DrawLine(bugPen, 10, x, 11.5f, x);
                            g.DrawString(TargetLabels[i], smallFont, T.greenBrush, 12, x - 1.3f);
                        }
                    }

                    // Green line with a "REF" label at the reference speed, plus an outlined
                    // marker 20 kt higher.
                    if (ReferenceSpeed > 0) {
                        float ann = SpeedToY(ReferenceSpeed);
                        g.DrawLine(bugPen, 8.5f, ann, 11.5f, ann);

                        g.DrawString("REF", smallFont, T.greenBrush, 11.1f, ann - 1.1f);
                        ann = SpeedToY(ReferenceSpeed + 20);
                        g.DrawLines(referencePen, new PointF[] {
                            new PointF(13, ann - 1), new PointF(13, ann + 1), new PointF(10.5f, ann + 1), new PointF(9.3f, ann), new PointF(10.5f, ann - 1f), new PointF(13, ann - 1)
                        });
                    }

                    // takeoff speeds
                    if (VSpeeds != null) {
                        // VSpeeds must hold at least two entries; a zero in either means they are
                        // missing. "NO VSPD" is shown only below 60 kt.
                        if (VSpeeds[0] == 0 || VSpeeds[1] == 0) {
                            if (CurrentSpeed < 60) {
                                var srect = new RectangleF(12, -15, 2.2f, 15);
                                g.DrawString("NO", scaleFont, T.orangeBrush, 11, -21);
                                g.DrawString("VSPD", scaleFont, T.orangeBrush, srect);
                            }
                        }
                        else {
                            float v1 = SpeedToY(VSpeeds[0]);
                            // When V1 lies above the tape top, its label and value are printed at
                            // the top edge instead of drawing a line.
                            if (v1 < -40)
                                g.DrawString("V1\n" + VSpeeds[0], smallFont, T.greenBrush, 11, -38);
                            else {
                                g.DrawLine(bugPen, 8.5f, v1, 11.5f, v1);
                                g.DrawString("V1", smallFont, T.greenBrush, 11.5f, v1 - 1.3f);
                            }
                            v1 = SpeedToY(VSpeeds[1]);
                            g.DrawLine(bugPen, 10, v1, 11.5f, v1);
                            g.DrawString("R", smallFont, T.greenBrush, 13.5f, v1 - 1.3f);
                        }
                    }
                    // Filled marker 15 kt above ApproachSpeed. The translate is undone right
                    // after, so later drawing keeps the tape origin.
                    if (ApproachSpeed != 0) {
                        int refTA = 15;
                        float riy = SpeedToY(ApproachSpeed + refTA);
                        g.TranslateTransform(0, riy);
                        g.FillPath(Brushes.White, bugMarkerPath);
                        g.TranslateTransform(0, -riy);
                    }

                    if (RotationSpeed != 0) {
                        float flareY = SpeedToY(RotationSpeed);
                        g.TranslateTransform(0, flareY);
                        g.DrawPath(whitePen, bugMarkerPath);
                        g.TranslateTransform(0, -flareY);
                    }


                    // Drawn only for targets of 60 kt or more.
                    if (BugTarget.HasValue) {
                        if (BugTarget.Value >= 60) {
                            var bugY = SpeedToY(BugTarget.Value);
                            g.DrawLines(whitePen, new PointF[] {
                                new PointF(13, bugY - 1), new PointF(13, bugY + 1), new PointF(10.5f, bugY + 1), new PointF(9.3f, bugY), new PointF(10.5f, bugY - 1), new PointF(13, bugY - 1)
                            });
                        }
                    }

                    // Pins the marker to the tape edge. Example: current 100 and BugSpeed 200 give
                    // y -57.7, clamped to -40.
                    float d = SpeedToY(BugSpeed);
                    if (d < -40)
                        d = -40;
                    else if (d > 40)
                        d = 40;
                    // Compact mode draws the magenta tab shape; otherwise a short magenta line.
                    if (compactMode) {
                        g.TranslateTransform(0, d);
                        g.DrawPath(trendPen, trendMarkerPath);
                        g.TranslateTransform(0, -d);
                    }
                    else {
                        g.DrawLine(trendLinePen, 10, d, 13, d);
                    }
                    pointerPen.EndCap = LineCap.Round;
                    backgroundPen.EndCap = LineCap.Round;
                    whitePen.EndCap = LineCap.Round;
                    // Filling the pointer box first hides ticks and bugs beneath it before the
                    // outline and wheels are drawn.
                    g.FillPath(T.tftBackgroundBrush, pointerPath);
                    g.DrawPath(backgroundPen, pointerPath);

                    // Inside the six-second window the outline is orange when C.blink(1) is true
                    // and Highlighted holds, else background colour. After the window it is steady
                    // orange while highlighted, otherwise white.
                    if (highlightStart != X.MinValue) {
                        if (X.Now.CompareTo(highlightStart.AddSeconds(6)) < 0)
                            pointerPen.Color = C.blink(1) && Highlighted ? System.Drawing.Color.Orange : T.tftBackground;
                        else
                            highlightStart = X.MinValue;
                    }
                    else
                        pointerPen.Color = Highlighted ? U.Orange : U.White;
                    g.DrawPath(pointerPen, pointerPath);
                    // Each wheel gets the full speed and its place value from the constructor.
                    onesWheel.paint(g, CurrentSpeed);
                    tensWheel.paint(g, CurrentSpeed);
                    hundredsWheel.paint(g, CurrentSpeed);

                    if (IasDisagree) {
                        RectangleF iasDis = new RectangleF(0.1f, 32, 13, 6);
                        format.LineAlignment = StringAlignment.Center;
                        format.Alignment = StringAlignment.Near;
                        g.DrawString("IAS DISAGREE", warningFont, T.orangeBrush, iasDis, format);
                    }
                }

                // Frame lines are drawn after ResetClip, so the stub below the bottom edge (y 40
                // to 45) can extend past the tape strip.
                if (!compactMode) { 
                    g.ResetClip();
                    // frame lines
                    g.DrawLine(whitePen, 0, -40, 15, -40);
                    g.DrawLine(whitePen, 10.8f, -40, 10.8f, 40);
                    g.DrawLine(whitePen, 0, 40, 15, 40);

                    g.DrawLine(whitePen, 14.8f, 40, 14.8f, 45);
                }

                // Drawn last in every mode, including while the failure flag is shown.
                DrawOverlay(g, panel.GetOverlayState());
            }
            catch {
            }
        }
    }
}
