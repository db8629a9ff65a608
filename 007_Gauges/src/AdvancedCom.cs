/*
 * Two small display controls built on DisplayBase. Each one keeps its value in a property that
 * sets needsRedraw only when the value really changes. Each OnPaint applies the form's text
 * quality, scales the control to a fixed grid of logical units and clears it to the background
 * colour. It then draws its content and finishes by drawing the overlay for the state the host
 * returns. DialGauge draws an arc, ticks, a needle and the value as a number; TextReadout2 draws
 * one line of text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gauges {
  sealed class DialGauge : DisplayBase {
    double gaugeValue;
    Pen pen = new Pen(Color.White, .3f);
    Font font = new Font(DisplayForm.DisplayFont, 3, GraphicsUnit.Pixel);
    PrimaryFlightDisplay host;
    RectangleF textBounds;


    public DialGauge(PrimaryFlightDisplay host) {
      this.host = host;
      DoubleBuffered = true;
      textBounds = new RectangleF(0, 7, 6, 3); ;
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);

      var gr = e.Graphics;

      DisplayForm.instance.ApplyTextQuality(gr);

      // Maps the control onto a 12 by 12 unit grid, so the arc rectangle from 1 to 11 is a circle
      // of radius 5 centred at (6,6).
      gr.ScaleTransform(Width / 12f, Height / 12f);
      gr.Clear(Palette.tftBackground);

      pen.EndCap = System.Drawing.Drawing2D.LineCap.Square;
      pen.StartCap = System.Drawing.Drawing2D.LineCap.NoAnchor;

      // The arc starts at 225 degrees and sweeps 225 degrees clockwise, ending at 450. That
      // matches the six ticks at 45 degree steps, which cover Value 0 to 5.
      gr.DrawArc(pen, 1, 1, 10, 10, 225, 225);

      // Rounds to the nearest 0.2 for display, for example 2.37 becomes 5 × 2.37 = 11.85, rounded
      // to 12, then 12 / 5 = 2.4.
      var s = ((int)Math.Round(5 * Value)) / 5f;

      gr.DrawString(string.Format("{0:0.0}", s), font, Brushes.White, textBounds);

      gr.TranslateTransform(6, 6);
      gr.RotateTransform(-225);
      for(int i = 0; i < 6; i++) {
        gr.DrawLine(pen, 0, 4, 0, 5);
        gr.RotateTransform(45);
      }
      // The tick loop leaves the rotation at -225 + 6*45 = 45, so the next line makes the total
      // rotation equal to angle: Value 0 gives 225 degrees, Value 5 gives 450, following the ticks.
      var angle = ((float)(225.0 + 45.0 * Value));

      gr.RotateTransform(-45 + angle);
      pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
      pen.EndCap = System.Drawing.Drawing2D.LineCap.NoAnchor;
      gr.DrawLine(pen, 0, 0, 5, 0);
      DrawOverlay(gr, host.GetOverlayState());
    }

    public double Value {
      get { return gaugeValue; }
      set {
        // Values equal at two decimals are ignored and not stored: going from 1.001 to 1.004 keeps
        // 1.001 and triggers no repaint.
        if(Math.Round(gaugeValue, 2) ==
          Math.Round(value, 2))
          return;

        gaugeValue = value;
        needsRedraw = true;
      }
    }
  }

  /// <summary>Displays a single line of text.</summary>
  sealed class TextReadout2 : DisplayBase {
    PrimaryFlightDisplay host;
    string text = null;
    Font font = new Font(DisplayForm.DisplayFont, 4.4f, GraphicsUnit.Pixel);


    public TextReadout2(PrimaryFlightDisplay host) {
      this.host = host;
      DoubleBuffered = true;
    }

    protected override void OnPaint(PaintEventArgs e) {
      base.OnPaint(e);

      var gr = e.Graphics;

      DisplayForm.instance.ApplyTextQuality(gr);

      // Uses a 17 by 5 unit grid, so the 4.4-unit font fills most of the height.
      gr.ScaleTransform(Width / 17f, Height / 5f);
      gr.Clear(Palette.tftBackground);
      if(Text != null)
        gr.DrawString(Text, font, Brushes.White, 0.0f, .5f);

      DrawOverlay(gr, host.GetOverlayState());
    }

    public new string Text {
      get { return text; }
      set {
        // An unchanged string returns early, so setting the same text again causes no repaint.
        if(text == value)
          return;

        text = value;
        needsRedraw = true;
      }
    }
  }
}
