/*
 * Draws a round navigation display: a compass rose turned by the heading, two bearing pointers
 * whose colour and label follow a source selector, and two DME distance readouts. Each property
 * setter stores a new value and sets needsRedraw only when the value differs, with doubles
 * compared after rounding to two decimals. OnPaint maps the control onto a 100 by 100 unit square
 * centred on the origin and draws the fixed marks first. It then rotates the graphics by the
 * negative heading so the rose and pointers turn together, undoing each pointer's rotation before
 * the next, and draws the panel's overlay last.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gauges
{
    internal sealed class NavigationIndicator : DisplayBase
    {

        public NavigationIndicator(CockpitPanelBase panel)
        {
            this.panel = panel;
            // Centres text both ways; used for the rose numerals.
            centerFormat.Alignment = centerFormat.LineAlignment = StringAlignment.Center;
            headingMarkerPath = new GraphicsPath();
            // Small triangle just outside the 43-unit ring, pointing inward; it is rotated to the
            // top when painted.
            headingMarkerPath.AddLines(new PointF[] { new PointF(0, -43), new PointF(-3, -48), new PointF(3, -48) });
            nav1PointerPath = new GraphicsPath();
            // NAV1 arrowhead, tip at radius 40 with a notched base at 30, filled over a dashed
            // shaft.
            nav1PointerPath.AddLines(new PointF[] { new PointF(0, -40), new PointF(3, -30), new PointF(0, -31), new PointF(-3, -30), new PointF(0, -40) });
            nav2HeadPath = new GraphicsPath();
            nav2HeadPath.AddLines(new PointF[] { new PointF(0, -40), new PointF(3, -30), new PointF(-3, -30), new PointF(0, -40) });
            nav2BodyPath = new GraphicsPath();
            // NAV2 shaft drawn as an outline from -30 to 30 with a tail stub out to 40; the
            // separate head path is filled.
            nav2BodyPath.AddLines(new PointF[] {
               new PointF(-2,-30),new PointF(2,-30),new PointF(2,30),new PointF(0,30),new PointF(0,40),new PointF(0,30),new PointF(-2,30),new PointF(-2,-30)
          });
            blueDashPen.DashStyle = greenDashPen.DashStyle = DashStyle.Dash;
            DoubleBuffered = true;
        }
        #region Properties
        /// <summary>
        /// Rounding makes 90.001 and 90.004 both 90.0, so such a change is ignored.
        /// </summary>
        public double Heading { get { return heading; } set { if (Math.Round(value, 2) == Math.Round(heading, 2)) return; heading = value; needsRedraw = true; } }
        /// <summary>
        /// Used as an index into nav1Labels and sourceBrushes, so it must be 0 to 2; 0 hides the
        /// pointer, 2 draws blue and 1 draws green.
        /// </summary>
        public int Nav1Source { get { return nav1Source; } set { if (value == nav1Source) return; nav1Source = value; needsRedraw = true; } }
        public int Nav2Source { get { return nav2Source; } set { if (value == nav2Source) return; nav2Source = value; needsRedraw = true; } }
        /// <summary>
        /// Null shows "---" instead of a number.
        /// </summary>
        public double? Dme1Distance { get { return dme1Distance; } set { if (value == dme1Distance) return; dme1Distance = value; needsRedraw = true; } }
        public double? Dme2Distance { get { return dme2Distance; } set { if (value == dme2Distance) return; dme2Distance = value; needsRedraw = true; } }
        public double Nav1Bearing { get { return nav1Bearing; } set { if (Math.Round(value, 2) == Math.Round(nav1Bearing, 2)) return; nav1Bearing = value; needsRedraw = true; } }
        public double Nav2Bearing { get { return nav2Bearing; } set { if (Math.Round(value, 2) == Math.Round(nav2Bearing, 2)) return; nav2Bearing = value; needsRedraw = true; } }

        private double heading;

        private double nav1Bearing;

        private double nav2Bearing;

        private double? dme1Distance;

        private double? dme2Distance;

        private int nav1Source;

        private int nav2Source;
        #endregion

        private CockpitPanelBase panel;

        private GraphicsPath headingMarkerPath;

        private GraphicsPath nav1PointerPath;

        private GraphicsPath nav2HeadPath;

        private GraphicsPath nav2BodyPath;

        private Pen whitePen = new Pen(Brushes.White, 0.8f);

        private Pen blueDashPen = new Pen(Palette.blue, 0.8f);

        private Pen greenDashPen = new Pen(Palette.green, 0.8f);

        private Pen bluePen = new Pen(Palette.blue, 0.8f);

        private Pen greenPen = new Pen(Palette.green, 0.8f);

        private Font scaleFont = new Font("Tahoma", 8, GraphicsUnit.Pixel);

        private Font labelFont = new Font("Tahoma", 7, GraphicsUnit.Pixel);

        private Font distanceFont = new Font("Tahoma", 8, GraphicsUnit.Pixel);

        private StringFormat centerFormat = new StringFormat();

        private string[] nav1Labels = new string[] { "OFF", "VOR1", "ADF1" };

        private string[] nav2Labels = new string[] { "OFF", "VOR2", "ADF2" };

        /// <summary>
        /// Index order matches the label arrays: OFF white, VOR green, ADF blue.
        /// </summary>
        private Brush[] sourceBrushes = new Brush[] { Brushes.White, Palette.greenBrush, Palette.blueBrush };


        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;
            base.OnPaint(e);
            DisplayForm.instance.ApplyTextQuality(g);
            g.Clear(Palette.tftBackground);
            // After scaling and translating, drawing coordinates run from -50 to 50 on each axis
            // with the origin at the centre.
            g.ScaleTransform((float)Width / 100, (float)Height / 100);
            g.TranslateTransform(50, 50);
            g.Save();
            g.DrawEllipse(whitePen, -43, -43, 86, 86);
            StringFormat sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;
            // Source label box at the bottom left; adding 75 to X moves it to the bottom right for
            // NAV2.
            Rectangle r = new Rectangle(-47, 37, 25, 10);

            g.DrawString(nav1Labels[Nav1Source], labelFont, sourceBrushes[Nav1Source], r, sf);
            r.X += 75;
            g.DrawString(nav2Labels[Nav2Source], labelFont, sourceBrushes[Nav2Source], r, sf);
            // Turns the box into the top-left DME area: X goes -47+75-78 = -50, Y goes 37-87 =
            // -50, and it grows to 28 by 18.
            r.X -= 78; r.Y -= 87; 
            r.Height += 8;
            r.Width += 3;
            sf.LineAlignment = StringAlignment.Far;
            sf.Alignment = StringAlignment.Center;
            // The name sits at the bottom of the box (Far) and the distance at the top (Near).
            g.DrawString("DME1", labelFont, Brushes.White, r, sf);
            string str;
            if (Dme1Distance.HasValue)
                str = string.Format(Dme1Distance.Value >= 100 ? "{0:0}" : "{0:0.0}", (Dme1Distance.Value));
            else
                str = "---";
            sf.LineAlignment = StringAlignment.Near;
            g.DrawString(str, distanceFont, Brushes.White, r, sf);
            if (Dme2Distance.HasValue)
                str = string.Format(Dme2Distance.Value >= 100 ? "{0:0}" : "{0:0.0}", (Dme2Distance.Value));
            else
                str = "---";
            // X becomes 27, mirroring the DME1 box on the right.
            r.X += 77;
            g.DrawString(str, distanceFont, Brushes.White, r, sf);

            sf.LineAlignment = StringAlignment.Far;
            g.DrawString("DME2", labelFont, Brushes.White, r, sf);


            // Three 45° steps give outer ticks at 45, 90 and 135 plus their opposites at 225, 270
            // and 315.
            for (int i = 0; i < 3; i++)
            {
                g.RotateTransform(45);
                g.DrawLine(whitePen, 0, 43, 0, 47);
                g.DrawLine(whitePen, 0, -43, 0, -47);
            }

            // Adds 225° to the 135° already applied, a full turn, so the heading marker lands at
            // the top.
            g.RotateTransform(360 - 0 - 90 - 45);
            g.FillPath(Brushes.White, headingMarkerPath);

            // Turning the rose by minus the heading puts the current heading at the top: heading
            // 90 brings "9" up.
            g.RotateTransform((float)-Heading);

            // Each of the 18 steps of 5° draws four ticks 90° apart, covering all 72 positions;
            // multiples of 10° get 3-unit ticks, the rest 2.
            for (int i = 0; i < 90; i += 5)
            {
                int linelen = (i % 10 == 0) ? 3 : 2;
                g.DrawLine(whitePen, 0, -40, 0, -40 - linelen);
                g.DrawLine(whitePen, 0, 40, 0, 40 + linelen);
                g.DrawLine(whitePen, -40, 0, -40 - linelen, 0);
                g.DrawLine(whitePen, 40, 0, 40 + linelen, 0);
                g.RotateTransform(5);
            }
            // Cancels the 90° accumulated by the tick loop.
            g.RotateTransform(-90);
            for (int i = 0; i < 360; i += 30)
            {
                // One numeral every 30°, shown in tens of degrees: 30 becomes "3"; twelve steps
                // end back at the rose's orientation.
                g.DrawString(string.Format("{0}", (i / 10)),
                  scaleFont, Brushes.White, new RectangleF(-6, -40, 12, 8), centerFormat);
                g.RotateTransform(30);
            }

            if (Nav1Source > 0)
            {
                // Rotation is applied in the rose's frame, so the bearing is read against the
                // compass scale; the inverse rotation afterwards restores that frame for NAV2.
                g.RotateTransform((float)Nav1Bearing);
                g.DrawLine(Nav1Source == 2 ? blueDashPen : greenDashPen, 0, 40, 0, -35);
                g.FillPath(Nav1Source == 2 ? Palette.blueBrush : Palette.greenBrush, nav1PointerPath);
                g.RotateTransform((float)-Nav1Bearing);
            }

            if (Nav2Source > 0)
            {
                g.RotateTransform((float)Nav2Bearing);
                g.FillPath(Nav2Source == 2 ? Palette.blueBrush : Palette.greenBrush, nav2HeadPath);
                g.DrawPath(Nav2Source == 2 ? bluePen : greenPen, nav2BodyPath);
                g.RotateTransform((float)-Nav2Bearing);
            }
            // Drawn last, still inside the scaled and rotated transform.
            DrawOverlay(g, panel.GetOverlayState());
        }


    }
}
