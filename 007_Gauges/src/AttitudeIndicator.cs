/*
 * Draws an attitude indicator on a WinForms control, using a 100 by 100 unit frame centred on the
 * control. Callers push pitch, roll, slip, flight path and guidance values through the properties.
 * Each setter returns early when the new value matches the stored one (doubles are compared after
 * rounding) and otherwise sets needsRedraw. OnPaint passes the Graphics to Draw, which paints in
 * layers: the clipped sky, ground and ladder, then the fixed bank scale, the aircraft symbol, the
 * optional guidance marks and finally the panel overlay. All shapes are built once in the
 * constructor and reused on every paint.
 */
using ObdeTro;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gauges {
    internal sealed class AttitudeIndicator : DisplayBase {
        double pitch;
        double roll;
        double targetPitch;
        double trackBearing;
        double sideSlip;
        double heading;
        double? flightDirectorPitch;

        /// <summary>
        /// Flight path vector offsets in degrees, converted in Draw at 100 units per 45 degrees.
        /// </summary>
        float fpvPitch;
        float fpvYaw;
        bool showTrackBar;
        bool showTargetPitch;

        /// <summary>
        /// Its FPV flag, together with IsPowered, decides whether the flight path symbol is drawn;
        /// the field is assignable, so the caller may swap in another instance.
        /// </summary>
        internal EFIS efisSource = new EFIS();

        //Pens and fonts
        Pen whitePen = new Pen(Color.White, 1f);
        /// <summary>
        /// Pen widths and font sizes are in the scaled 100-unit frame, so they grow with the
        /// control.
        /// </summary>
        Pen thinWhitePen = new Pen(Color.White, 0.8f);
        Pen magentaPen = new Pen(Palette.magenta, 1.5f);
        Pen orangeFramePen = new Pen(Palette.orangeBrush, 0.8f);
        Pen orangePen = new Pen(Palette.orange, 0.6f);
        Font ladderFont = new Font(FontFamily.GenericSansSerif, 4.5f, GraphicsUnit.Pixel);
        Font flagFont = new Font("Tahoma", 7f, GraphicsUnit.Pixel);

        bool isPowered;

        CockpitPanelBase panel;

        System.Drawing.Drawing2D.GraphicsPath sphereClip;
        System.Drawing.Drawing2D.GraphicsPath zeroBankPointer;
        System.Drawing.Drawing2D.GraphicsPath aircraftSymbol;
        System.Drawing.Drawing2D.GraphicsPath fpvSymbol;
        System.Drawing.Drawing2D.GraphicsPath pitchMarker;
        System.Drawing.Drawing2D.GraphicsPath bankPointer;

        /// <summary>
        /// Builds every path in the centred frame, with y pointing down, so that Draw can rotate
        /// and translate them without rebuilding.
        /// </summary>
        public AttitudeIndicator(CockpitPanelBase panel)
            : base() {

            this.panel = panel;
            // Double buffering avoids flicker from the many layered fills on each repaint.
            this.DoubleBuffered = true;

            Rectangle bounds = new Rectangle(-45, -45, 90, 90);
            this.sphereClip = new System.Drawing.Drawing2D.GraphicsPath();
            float cutAngle = 30;
            // Two 120-degree arcs of the radius-45 circle: the top arc from -150 to -30 degrees,
            // then the bottom arc from 30 to 150. GraphicsPath joins them with straight chords at
            // x = ±45·cos30 ≈ ±39, so the sphere is a circle with flat left and right sides.
            sphereClip.AddArc(bounds, cutAngle - 180, 180 - 2 * cutAngle);
            sphereClip.AddArc(bounds, cutAngle, 180 - 2 * cutAngle);
            sphereClip.CloseFigure();

            // Left wing: a bar from x -29 to -5 that drops to y 8 at its inner end; the right half
            // mirrors it.
            this.aircraftSymbol = new System.Drawing.Drawing2D.GraphicsPath();
            aircraftSymbol.AddLine(-29f, 1.5f, -29f, -1.5f);
            aircraftSymbol.AddLine(-29f, -1.5f, -5, -1.5f);
            aircraftSymbol.AddLine(-5, -1.5f, -5, 8);
            aircraftSymbol.AddLine(-5, 8, -8, 8);
            aircraftSymbol.AddLine(-8, 8, -8, 1.5f);
            aircraftSymbol.AddLine(-8, 1.5f, -29f, 1.5f);
            aircraftSymbol.CloseFigure();

            aircraftSymbol.AddLine(29f, 1.5f, 29f, -1.5f);
            aircraftSymbol.AddLine(29f, -1.5f, 5, -1.5f);
            aircraftSymbol.AddLine(5, -1.5f, 5, 8);
            aircraftSymbol.AddLine(5, 8, 8, 8);
            aircraftSymbol.AddLine(8, 8, 8, 1.5f);
            aircraftSymbol.AddLine(8, 1.5f, 29, 1.5f);

            // Fixed triangle just outside the bank scale, with its base at y -50 and its tip at
            // -45 pointing at the centre.
            Point[] pointerPoints =
            {
                new Point(-3, -50),
                new Point(3, -50),
                new Point(0, -45)
            };
            this.zeroBankPointer = new System.Drawing.Drawing2D.GraphicsPath();
            zeroBankPointer.AddLines(pointerPoints);
            zeroBankPointer.CloseFigure();


            // Ring of radius 2.5 with two wing stubs and a fin; StartFigure keeps the stubs from
            // being joined to each other or to the ring.
            this.fpvSymbol = new System.Drawing.Drawing2D.GraphicsPath();
            fpvSymbol.AddEllipse(-2.5f, -2.5f, 5, 5);
            fpvSymbol.AddLine(-7f, 0f, -2.5f, 0f);
            fpvSymbol.StartFigure();
            fpvSymbol.AddLine(7f, 0f, 2.5f, 0f);
            fpvSymbol.StartFigure();
            fpvSymbol.AddLine(0f, -2.5f, 0f, -6f);

            // Two brackets spanning x 13 to 20 on each side, each with three slanted hatch
            // strokes.
            this.pitchMarker = new System.Drawing.Drawing2D.GraphicsPath();
            pitchMarker.AddLines(new PointF[]
            {
                new PointF(-13, 3),
                new PointF(-13, 0),
                new PointF(-20, 0)
            });
            pitchMarker.StartFigure();
            pitchMarker.AddLine(-14, 0, -16, -2);
            pitchMarker.StartFigure();
            pitchMarker.AddLine(-16, 0, -18, -2);
            pitchMarker.StartFigure();
            pitchMarker.AddLine(-18, 0, -20, -2);
            pitchMarker.StartFigure();

            pitchMarker.AddLines(new PointF[]
            {
                new PointF(13, 3),
                new PointF(13, 0),
                new PointF(20, 0)
            });
            pitchMarker.StartFigure();
            pitchMarker.AddLine(14, 0, 16, -2);
            pitchMarker.StartFigure();
            pitchMarker.AddLine(16, 0, 18, -2);
            pitchMarker.StartFigure();
            pitchMarker.AddLine(18, 0, 20, -2);

            // Rolling pointer whose tip at y -45 points outward toward the scale, mirroring
            // zeroBankPointer from the inside.
            this.bankPointer = new System.Drawing.Drawing2D.GraphicsPath();
            bankPointer.AddLines(new Point[]
            {
                new Point(-4, -40),
                new Point(4, -40),
                new Point(0, -45),
                new Point(-4, -40)
            });

        }

        /// <summary>
        /// Only values above 180 are shifted down by 360, e.g. 270 becomes -90; all others pass
        /// through unchanged.
        /// </summary>
        public double WrapAngle(double angle) {
            if (angle <= 180) return angle;
            else return -360 + angle;
        }

        public double Pitch {
            get { return pitch; }
            set {
                // NaN is dropped, so the last valid pitch stays on screen.
                if (double.IsNaN(value) || Math.Round(pitch, 2) == Math.Round(value, 2)) return;
                pitch = WrapAngle(value);
                needsRedraw = true;
            }
        }

        public double SideSlip {
            get { return sideSlip; }
            set {
                if (Math.Round(sideSlip, 3) == Math.Round(value, 3)) return;
                sideSlip = value;
                needsRedraw = true;
            }
        }

        public double Roll {
            get { return roll; }
            set {
                if (double.IsNaN(value) || Math.Round(roll, 2) == Math.Round(value, 2)) return;
                roll = WrapAngle(value);
                needsRedraw = true;
            }
        }

        public double Heading {
            get { return heading; }
            set {
                if (Math.Round(heading, 2) == Math.Round(value, 2)) return;
                heading = value;
                needsRedraw = true;
            }
        }

        public double? FlightDirectorPitch {
            get { return flightDirectorPitch; }
            set {
                // Two non-null values that match to two decimals cause no redraw, and neither does
                // null replacing null; a switch between null and a value always redraws.
                if (value.HasValue && flightDirectorPitch.HasValue && Math.Round(flightDirectorPitch.Value, 2) == Math.Round(value.Value, 2)) return;
                if (!value.HasValue && !flightDirectorPitch.HasValue) return;
                flightDirectorPitch = value;
                needsRedraw = true;
            }
        }

        public bool ShowTrackBar {
            get { return showTrackBar; }
            set {
                if (showTrackBar == value) return;
                showTrackBar = value;
                needsRedraw = true;
            }
        }

        public bool ShowTargetPitch {
            get { return showTargetPitch; }
            set {
                if (showTargetPitch == value) return;
                showTargetPitch = value;
                needsRedraw = true;
            }
        }

        public bool IsPowered {
            get { return isPowered; }
            set {
                if (isPowered == value) return;
                isPowered = value;
                needsRedraw = true;
            }
        }

        public double TargetPitch {
            get { return targetPitch; }
            set {
                if (double.IsNaN(value) || Math.Round(targetPitch, 2) == Math.Round(value, 2)) return;
                targetPitch = value;
                needsRedraw = true;
            }
        }

        public double TrackBearing {
            get { return trackBearing; }
            set {
                if (double.IsNaN(value) || Math.Round(trackBearing, 2) == Math.Round(value, 2)) return;
                trackBearing = value;
                needsRedraw = true;
            }
        }

        public float FpvPitch {
            get { return fpvPitch; }
            set {
                if (Math.Round((double)fpvPitch, 2) == Math.Round((double)value, 2)) return;
                fpvPitch = value;
                needsRedraw = true;
            }
        }

        public float FpvYaw {
            get { return fpvYaw; }
            set {
                if (Math.Round((double)fpvYaw, 2) == Math.Round((double)value, 2)) return;
                fpvYaw = value;
                needsRedraw = true;
            }
        }

        /// <summary>
        /// Drawing exceptions go to the log instead of escaping the paint handler.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            try {
                Draw(e.Graphics);
            }
            catch (Exception ex) {
                Startup.LogException(ex);
            }
        }

        void Draw(Graphics g) {
            DisplayForm.instance.ApplyTextQuality(g);
            // Maps the control to 100 by 100 logical units; after the translate, (0,0) is the
            // centre and ±50 are the edges.
            g.ScaleTransform((float)Width / 100, (float)Height / 100);

            g.TranslateTransform(50, 50);
            // This state (centred, unrotated, unclipped) is the base that each later Restore
            // returns to.
            System.Drawing.Drawing2D.GraphicsState s = g.Save();
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;

            //Attitude sphere
            if (IsPowered) {
                g.SetClip(sphereClip);
                // Pitch moves the sphere 100 units per 45 degrees; e.g. pitch 9 shifts it down 20
                // units, so the 9-degree line sits at the centre.
                g.RotateTransform((float)-Roll);
                g.TranslateTransform(0, 100 * (float)Pitch / 45);

                g.FillRectangle(Palette.attitudeSkyBrush, -100, -200, 200, 200);
                g.FillRectangle(Palette.attitudeGroundBrush, -100, 0, 200, 200);
                g.DrawLine(whitePen, -150, 0, 150, 0);

                //Attitude ladder
                int firstStep = (int)(Pitch / 2.5);
                firstStep -= 10;
                for (int i = 0; i < 20; i++) {
                    float ladderAngle = 2.5f * (firstStep + i);
                    float y = -100 * (ladderAngle) / 45;

                    // Zero is skipped because the horizon line already covers it.
                    if (ladderAngle != 0) {
                        float halfWidth = 17;
                        if (ladderAngle % 10 == 0) {
                            // Label boxes sit just outside each rung end: the left box spans x -24
                            // to -17, and shifting it by 41.5 moves it to 17.5.
                            RectangleF labelRect = new RectangleF(-halfWidth - 7, y - 2, 7, 5);
                            g.DrawString(Math.Abs(ladderAngle).ToString(), ladderFont, Brushes.White, labelRect, format);
                            labelRect.X += (halfWidth) * 2 + 7.5f;
                            g.DrawString(Math.Abs(ladderAngle).ToString(), ladderFont, Brushes.White, labelRect, format);
                        }
                        else if (ladderAngle % 5 == 0) halfWidth /= 2;
                        else halfWidth /= 4;
                        g.DrawLine(thinWhitePen, -halfWidth, y, halfWidth, y);
                    }
                }

                // Restoring also drops the sphere clip, so everything drawn after this can extend
                // past the sphere.
                g.Restore(s);

                s = g.Save();
                // Only roll is applied here, so the bank pointer and slip box turn with the
                // aircraft but ignore pitch.
                g.RotateTransform((float)-Roll);

                //Displaying bank limit marker when too close to bank limit
                if (Math.Abs(Roll) >= 35) {
                    g.FillPath(Palette.orangeBrush, bankPointer);
                }
                else g.DrawPath(thinWhitePen, bankPointer);

                // Slip box under the pointer, moved 0.5 units per unit of SideSlip.
                g.DrawRectangle(thinWhitePen, -4 + (float)SideSlip * 0.5f, -40, 8, 2);
            }
            else {

                // With no power, only an orange ATT flag replaces the sphere; the bank scale and
                // aircraft symbol below are still drawn.
                RectangleF flagRect = new RectangleF(-10, -18, 20, 8);
                format.Alignment = format.LineAlignment = StringAlignment.Center;
                g.DrawRectangle(orangeFramePen, flagRect.X, flagRect.Y, flagRect.Width, flagRect.Height);
                g.DrawString("ATT", flagFont, Palette.orangeBrush, flagRect, format);
            }

            // The scale stays fixed on screen. Each tick restores the base state before rotating,
            // so rotations do not add up across iterations.
            int[] bankAngles = { 60, 45, 30, 20, 10, 0, -10, -20, -30, -45, -60 };
            for (int i = 0; i < bankAngles.Length; i++) {
                g.Restore(s);
                s = g.Save();
                g.RotateTransform(bankAngles[i]);
                if (bankAngles[i] == 0) {
                    g.DrawPath(thinWhitePen, zeroBankPointer);
                }
                else {
                    // The ±30 ticks start at -51 rather than -48, so they are longer. Ticks at 30
                    // degrees or less use the 1-unit pen.
                    int tickStart = Math.Abs(bankAngles[i]) == 30 ? -51 : -48;
                    g.DrawLine(Math.Abs(bankAngles[i]) <= 30 ? whitePen : thinWhitePen, 0, tickStart, 0, -45);
                }
            }
            g.Restore(s);

            s = g.Save();

            // Filled black before outlining, so the aircraft symbol hides the ladder under it.
            g.FillPath(Brushes.Black, aircraftSymbol);
            g.DrawPath(thinWhitePen, aircraftSymbol);

            //Flight path vector
            if (efisSource.FPV && IsPowered) {
                // 100 units per 45 degrees, with both signs negated: positive FpvYaw moves the
                // symbol left and positive FpvPitch moves it up. E.g. FpvPitch 4.5 gives y -10.
                float fpvX = -100 * FpvYaw / 45;
                float fpvY = -100 * FpvPitch / 45;

                // The translation is undone right after drawing, so later symbols stay centred.
                g.TranslateTransform(fpvX, fpvY);
                g.DrawPath(thinWhitePen, fpvSymbol);
                g.TranslateTransform(-fpvX, -fpvY);
            }

            //HRA and G/S diff
            if (FlightDirectorPitch != null && IsPowered) {
                // Scaled 100 units per 40 degrees of difference; e.g. FlightDirectorPitch 5 with
                // Pitch 3 gives -5, placing the marker 5 units above centre.
                float offset = -100 * (float)(FlightDirectorPitch - Pitch) / 40;
                g.TranslateTransform(0, offset);
                g.DrawPath(orangePen, pitchMarker);
                g.TranslateTransform(0, -offset);
            }

            //Flight Director
            if (ShowTargetPitch && IsPowered) {
                // Bar offset at 100 units per 45 degrees, clamped to ±35 so the bar stays inside
                // the sphere; e.g. TargetPitch 20 with Pitch 0 gives -44.4, clamped to -35.
                float offset = -100 * (float)(TargetPitch - Pitch) / 45;
                if (offset > 35) offset = 35;
                else if (offset < -35) offset = -35;
                g.DrawLine(magentaPen, -25, offset, 25, offset);
            }
            if (ShowTrackBar && IsPowered) {
                // Vertical bar moved 100 units per 90 degrees of TrackBearing minus Roll, e.g. 10
                // minus 1 gives 10 units right, also clamped to ±35.
                float trackOffset = 100 * (float)(TrackBearing - Roll) / 90;
                if (trackOffset > 35) trackOffset = 35;
                else if (trackOffset < -35) trackOffset = -35;
                g.DrawLine(magentaPen, trackOffset, -25, trackOffset, 25);
            }
            // Centre square drawn over the guidance bars so it marks their crossing point.
            g.DrawRectangle(thinWhitePen, -1.5f, -1.5f, 3, 3);

            //SPEEDBAR
            DrawOverlay(g, panel.GetOverlayState());
        }
    }
}
