/*
 * Draws the top arc of a heading dial, 50 by 15 units, whose tick scale rotates so the current
 * Heading sits under a fixed pointer at the top centre. A magenta bug, a track mark and a magenta
 * numeric readout taken from DisplayedHeading are drawn on the same arc. Setters store values and
 * flag needsRedraw, and OnPaint reads them back. SourceStatus decides what is drawn: FW replaces
 * the dial with the source's HDG failure flag, NCD keeps the arc, ticks and MAG label but drops
 * the readout, bug, tick labels and track mark, and any other value draws everything.
 */
using BeldaLor;
using System;
using static BeldaLor.util;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Gauges {
  internal sealed class HeadingIndicator : DisplayBase {
    private double heading;
    private double track;
    private double bugHeading;
    private Boolean bugVisible;

    private int displayedHeading;
    private PrimaryFlightDisplay source;
    /// <summary>
    /// Starts as FW, so the failure flag shows until a status is assigned.
    /// </summary>
    private BeldaLor.Zentenor429.DataFlags sourceStatus = Zentenor429.DataFlags.FW;
    /// <summary>
    /// Fixed pointer triangle at the top centre, x = 25, with its tip 3 units down.
    /// </summary>
    private PointF[] pointerPoints;
    private PointF[] bugPoints;
    private System.Drawing.Font smallFont = new System.Drawing.Font(DisplayForm.DisplayFont, 3, System.Drawing.GraphicsUnit.Pixel);
    private System.Drawing.Font largeFont = new System.Drawing.Font(DisplayForm.DisplayFont, 4, System.Drawing.GraphicsUnit.Pixel);
    private Pen tickPen = new Pen(System.Drawing.Brushes.White, 0.4f);
    private Pen pointerPen = new Pen(System.Drawing.Brushes.White, 0.5f);
    private Pen bugPen = new Pen(Palette.magentaBrush, 0.5f);

    public HeadingIndicator(PrimaryFlightDisplay source) {
      this.source = source;
      this.DoubleBuffered = true;

      pointerPoints = new PointF[] {
        new PointF(23, 0),
        new PointF(27, 0),
        new PointF(25, 3),
        new PointF(23, 0),
      };
      // Bug outline just outside the dial's 32.5-unit radius, relative to the dial centre,
      // pointing inward at its middle.
      bugPoints = new PointF[]{
        new PointF(-2, -32.5f),
        new PointF(-2, -34.5f),
        new PointF(-1.5f, -34.5f),
        new PointF(0, -32.5f),
        new PointF(1.5f, -34.5f),
        new PointF(2, -34.5f),
        new PointF(2, -32.5f),
        new PointF(-2, -32.5f),
      };
      bugPen.EndCap = LineCap.Square;
    }

    public BeldaLor.Zentenor429.DataFlags SourceStatus {
      get { return sourceStatus; }
      set {
        if (SourceStatus == value) return;
        sourceStatus = value;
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

    /// <summary>
    /// Assigning always flags a redraw, even when the value is unchanged.
    /// </summary>
    public Boolean BugVisible {
      get { return bugVisible; }
      set {
        bugVisible = value;
        needsRedraw = true;
      }
    }

    public double BugHeading {
      get { return bugHeading; }
      set {
        if (Math.Round(bugHeading, 2) == Math.Round(value, 2)) return;
        bugHeading = value;
        needsRedraw = true;
      }
    }

    /// <summary>
    /// The readout shows this integer, which is set separately from Heading; Heading drives the
    /// scale.
    /// </summary>
    public int DisplayedHeading {
      get { return displayedHeading; }
      set {
        if (displayedHeading == value) return;
        displayedHeading = value;
        needsRedraw = true;
      }
    }

    public double Track {
      get { return track; }
      set {
        if (Math.Round(track, 2) == Math.Round(value, 2)) return;
        track = value;
        needsRedraw = true;
      }
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
      base.OnPaint(e);
      var g = e.Graphics;
      DisplayForm.instance.ApplyTextQuality(g);

      // The control becomes 50 by 15 units; the 65-unit dial is centred at (25, 36), so only its
      // top edge is visible.
      g.ScaleTransform(Width / 50f, Height / 15f);

      System.Drawing.RectangleF dial = new System.Drawing.RectangleF(-7.5f, 3.5f, 65, 65);
      System.Drawing.StringFormat centerFormat = new System.Drawing.StringFormat();
      centerFormat.Alignment = System.Drawing.StringAlignment.Center;
      centerFormat.LineAlignment = System.Drawing.StringAlignment.Center;

      pointerPen.EndCap = LineCap.Square;

      g.Clear(Palette.tftBackground);
    
      var f = SourceStatus;
      if (f == Zentenor429.DataFlags.FW){
        g.TranslateTransform(dial.X + dial.Width / 2, 10);
        source.DrawFailureFlag(g, "HDG", 1);
      }
      else {
      // The grey band spans 220 to 320 degrees, which is 50 degrees either side of straight up.
      g.FillPie(Palette.grayBrush, dial.X, dial.Y, dial.Width, dial.Height, 220, 100);
      g.DrawLines(pointerPen, pointerPoints);

      g.TranslateTransform(dial.X + dial.Width / 2, dial.Y + dial.Height / 2);

      if (SourceStatus != Zentenor429.DataFlags.NCD){
        string headingText = DisplayedHeading.ToString() + "H";

        g.DrawString(headingText, largeFont, Palette.magentaBrush, -12, 8 - dial.Height / 2);
      }

      g.DrawString("MAG", smallFont, Palette.greenBrush, 6, 8 - dial.Height / 2);

      System.Drawing.RectangleF rect = new System.Drawing.RectangleF(-3, 2.5f - dial.Height / 2, 6, 4.5f);
      // The scale turns 1.5 degrees per heading degree (7.5 per 5). Ticks start at the multiple of
      // 5 at or below Heading − 35: for heading 92, the start is 57, num is 55 and rotationOffset
      // is 3.
      float startHeading = (float)(Heading - 35 + 360) % 360;
      float num = (int)(startHeading / 5f) * 5;
      float rotationOffset = (startHeading - num) * 7.5f / 5;

      if (SourceStatus != Zentenor429.DataFlags.NCD) {
        // The bug is clamped to ±33 heading degrees so it stays on the visible arc, and its
        // rotation is undone right after drawing.
        var headingDelta = (float)util.headingDelta(BugHeading, Heading);
        if (headingDelta < -33) headingDelta = -33; else if (headingDelta > 33) headingDelta = 33;
        g.RotateTransform(7.5f * headingDelta / 5);
        g.DrawLines(bugPen, bugPoints);
        g.RotateTransform(-7.5f * headingDelta / 5);
      }

      // This rotation puts the first tick at (num − Heading) × 1.5 degrees, which is −55.5 for
      // heading 92. Fifteen 7.5-degree steps then cover 70 heading degrees.
      g.RotateTransform(-45 - rotationOffset - 7.5f);
      for (int i = 0; i < 15; i++) {
        // Every 10 degrees there is a longer tick labelled with the heading divided by ten; every
        // 30 degrees the label uses the large font, so 120 reads 12.
        bool major = num % 10f == 0;
        bool labelled = num % 30f == 0;
        g.DrawLine(tickPen, 0, -dial.Height / 2 + (major ? 2 : 1), 0, -dial.Height / 2);

        if (SourceStatus != Zentenor429.DataFlags.NCD) {
          if (major) g.DrawString((num / 10f).ToString(), labelled ? largeFont : smallFont, System.Drawing.Brushes.White, rect, centerFormat);

          // The track mark is drawn when Track falls in the 5-degree gap after this tick. It is
          // rotated by 1.5 × that distance and drawn as a radial line plus a short crossbar.
          var relDist = (float)((Track - num + 360) % 360);
          if (relDist < 5) {
            float trackY = 9 - dial.Height / 2;
            g.RotateTransform(7.5f * relDist / 5);
            g.DrawLine(tickPen, 0, 0, 0, -dial.Height / 2);
            g.DrawLine(tickPen, -1f, trackY, 1f, trackY);
            g.RotateTransform(-7.5f * relDist / 5);
          }
        }

        g.RotateTransform(7.5f);
        // num wraps at 360, so the labels run on past north as 35 and then 0.
        num = (num + 5f) % 360f;
      }
      }
      
      DrawOverlay(g, source.GetOverlayState());
    }
  }
}
