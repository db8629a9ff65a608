/*
 * Draws a four-brake temperature readout on a 200 by 60 logical canvas, with the left and right
 * pairs labelled L and R. The owning panel pushes new readings through BrakeTemps. The setter
 * latches a per-brake hot flag with hysteresis and queues a repaint only when a reading actually
 * changed. OnPaint scales to the control's size and draws the header. It then calls DrawBrake once
 * per brake, passing whether that brake reads higher than its pair partner, and finishes with the
 * owner's overlay.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BeldaLor;

namespace Gauges
{
  internal sealed class BrakeTempGauge : DisplayBase
  {
    /// <summary>
    /// Latched hot state per brake, set at 5.0 or above and cleared only at 3.5 or below, so a
    /// reading between the two keeps the previous state.
    /// </summary>
    private bool[] hotBrakes = new bool[4];
    private CockpitPanelBase owner;
    private double[] temperatures = new double[4];
    private Pen whitePen = new Pen(Color.White, 1f);
    private Pen cyanPen = new Pen(Color.Cyan, 1f);
    private Font labelFont = new Font(DisplayForm.DisplayFont, 8f, GraphicsUnit.Pixel);

    internal BrakeTempGauge(CockpitPanelBase owner)
    {
      this.owner = owner;
      this.DoubleBuffered = true;
    }

    public double[] BrakeTemps
    {
      get
      {
        return this.temperatures;
      }
      set
      {
        // Values are copied into the existing array one element at a time, and the incoming array
        // must have at least four entries. Example: a brake that read 5.2 stays hot when it drops
        // to 4.0, and turns cool only at 3.5.
        bool changed = false;
        for (int index = 0; index < this.temperatures.Length; ++index)
        {
          if (value[index] != this.temperatures[index])
          {
            if (value[index] >= 5.0 && !this.hotBrakes[index])
              this.hotBrakes[index] = true;
            else if (value[index] <= 3.5 && this.hotBrakes[index])
              this.hotBrakes[index] = false;
            this.temperatures[index] = value[index];
            changed = true;
          }
        }
        if (!changed)
          return;
        // The repaint is queued through BeginInvoke so that the setter can be called from a thread
        // other than the control's own.
        this.BeginInvoke((Delegate) new MethodInvoker(((Control) this).Invalidate));
      }
    }

    private void DrawBrake(Graphics graphics, int centerX, int top, bool alignLeft, int index, bool isHigherOfPair)
    {
      // The bar is solid when the brake is hot, or when it reads at least 2.5 and strictly above
      // its partner. Equal readings fill neither bar unless one is hot. Example: 3.0 beside 2.0
      // fills the first bar white, and 5.2 fills it orange.
      bool filled = isHigherOfPair && this.BrakeTemps[index] >= 2.5 || this.hotBrakes[index];
      RectangleF layoutRectangle = new RectangleF((float) (centerX - 28), (float) (top + 11), 56f, 10f);
      StringFormat format = new StringFormat();
      format.Alignment = alignLeft ? StringAlignment.Near : StringAlignment.Far;
      format.LineAlignment = StringAlignment.Center;
      // The bar sits on the outer side of the wheel, left of it for left-aligned brakes and right
      // of it otherwise, matching the side the text is aligned to.
      Rectangle rect = alignLeft ? new Rectangle(centerX - 13, top + 10, 3, 10) : new Rectangle(centerX + 10, top + 10, 3, 10);
      if (filled)
        graphics.FillRectangle(this.hotBrakes[index] ? Palette.orangeBrush : Brushes.White, rect);
      else
        graphics.DrawRectangle(this.whitePen, rect);
      // Two half-circles 10 units apart, joined by the two side lines, form a wheel outline 20
      // wide that spans from top to top+30.
      graphics.DrawArc(this.whitePen, centerX - 10, top, 20, 20, -180, 180);
      graphics.DrawArc(this.whitePen, centerX - 10, top + 10, 20, 20, 0, 180);
      graphics.DrawLine(this.whitePen, centerX - 10, top + 10, centerX - 10, top + 20);
      graphics.DrawLine(this.whitePen, centerX + 10, top + 10, centerX + 10, top + 20);
      graphics.DrawString(string.Format("{0:0.0}", (object) this.BrakeTemps[index]), this.labelFont, Brushes.White, layoutRectangle, format);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      Graphics graphics = e.Graphics;
      DisplayForm.instance.ApplyTextQuality(graphics);
      // All drawing uses a 200 by 60 logical space stretched to the control, so a 400x120 control
      // doubles every coordinate.
      graphics.ScaleTransform((float) this.Width / 200f, (float) this.Height / 60f);
      graphics.Clear(Palette.tftBackground);
      StringFormat format = new StringFormat();
      RectangleF layoutRectangle = new RectangleF(40f, 5f, 120f, 20f);
      format.Alignment = StringAlignment.Center;
      format.LineAlignment = StringAlignment.Center;
      graphics.DrawString("BRAKE TEMP", this.labelFont, Brushes.Cyan, layoutRectangle, format);
      format.Alignment = StringAlignment.Near;
      graphics.DrawString("L", this.labelFont, Brushes.Cyan, layoutRectangle, format);
      format.Alignment = StringAlignment.Far;
      graphics.DrawString("R", this.labelFont, Brushes.Cyan, layoutRectangle, format);
      graphics.DrawLine(this.cyanPen, 48f, 14f, 77f, 14f);
      graphics.DrawLine(this.cyanPen, 122f, 14f, 152f, 14f);
      // Brakes 0 and 1 form the left pair and brakes 2 and 3 the right pair; each brake is
      // compared only with its partner.
      this.DrawBrake(graphics, 30, 20, true, 0, this.BrakeTemps[0] > this.BrakeTemps[1]);
      this.DrawBrake(graphics, 55, 20, false, 1, this.BrakeTemps[1] > this.BrakeTemps[0]);
      this.DrawBrake(graphics, 145, 20, true, 2, this.BrakeTemps[2] > this.BrakeTemps[3]);
      this.DrawBrake(graphics, 170, 20, false, 3, this.BrakeTemps[3] > this.BrakeTemps[2]);
      this.DrawOverlay(graphics, this.owner.GetOverlayState());
    }
  }
}
