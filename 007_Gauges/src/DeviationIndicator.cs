/*
 * Draws a horizontal deviation display in a space 40 units wide and 4 high, centred on x = 0, in
 * one of two forms chosen by Mode. The localizer form is a row of dots or boxes with a movable
 * diamond. The glideslope form is a bar with scaled end brackets, a magenta pointer and a white
 * diamond marker. Property setters store values and flag needsRedraw only when the value actually
 * changes, and OnPaint reads them back to draw. The static DrawDeviationBar takes explicit values,
 * and the instance overload feeds it this control's properties; after either form, the source
 * panel's overlay state is drawn on top.
 */
using System;
using BeldaLor;
using static BeldaLor.util;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gauges {
  internal sealed class DeviationIndicator : DisplayBase {
    public enum IndicatorMode {
      Off,
      Localizer,
      Glideslope,
    }

    private bool hideArc;
    private bool isAlert;
    private bool isWideScale;
    private bool showLocLabel;
    private double deviation;
    private bool isPfdStyle;
    /// <summary>
    /// Panel whose GetOverlayState result is drawn over the indicator at the end of every paint.
    /// </summary>
    private CockpitPanelBase source;
    private Pen tickPen;
    private Pen labelPen;
    private System.Drawing.Font labelFont;
    private IndicatorMode mode;
    /// <summary>
    /// fullScale, magnitude and offset are read only by the bar drawn in Glideslope mode, while
    /// Deviation is used by both modes.
    /// </summary>
    private double fullScale;
    private double magnitude;
    private double offset;
    /// <summary>
    /// These pens and paths are static, so every instance shares them; DrawDeviationBar changes the
    /// pen colours, which is why each use sets the colour it needs first.
    /// </summary>
    private static Pen centerPen;
    private static Pen scalePen;
    private static Pen pointerPen;
    private static GraphicsPath pointerPath;
    private static GraphicsPath diamondPath;
    /// <summary>
    /// Same diamond outline as the static diamondPath, but built per instance in the constructor
    /// and used for the localizer diamond.
    /// </summary>
    private GraphicsPath locDiamondPath = new GraphicsPath();

    /// <summary>
    /// Shapes are given in the scaled drawing units set up in OnPaint: the pointer has its apex at
    /// the origin and a base 2 units wide, 3 units lower.
    /// </summary>
    static DeviationIndicator() {
      centerPen = new Pen(System.Drawing.Color.White, 0.3f);
      scalePen = new Pen(System.Drawing.Color.White, 0.5f);
      pointerPen = new Pen(System.Drawing.Color.White, 0.5f);
      pointerPath = null;
      diamondPath = null;
      pointerPath = new GraphicsPath();
      pointerPath.AddLines(new System.Drawing.PointF[4]{
        new System.Drawing.PointF(0,0),
        new System.Drawing.PointF(1,3),
        new System.Drawing.PointF(-1,3),
        new System.Drawing.PointF(0,0),
      });
      diamondPath = new GraphicsPath();
      diamondPath.AddLines(new System.Drawing.PointF[5]{
        new System.Drawing.PointF(0,0.25f),
        new System.Drawing.PointF(1.75f,1.5f),
        new System.Drawing.PointF(0,2.75f),
        new System.Drawing.PointF(-1.75f,1.5f),
        new System.Drawing.PointF(0,0.25f),
      });
    }

    internal DeviationIndicator(CockpitPanelBase source, bool isPfdStyle) {
      DoubleBuffered = true;

      this.source = source;
      this.isPfdStyle = isPfdStyle;

      // The PFD style uses a heavier tick line.
      tickPen = new Pen(System.Drawing.Color.White, isPfdStyle ? 0.3f : 0.2f);
      labelPen = new Pen(Palette.orange, 0.4f);
      // The size is in pixels, which the paint-time scale transform stretches like everything
      // else, so 4 matches the control's 4-unit height.
      labelFont = new System.Drawing.Font(DisplayForm.DisplayFont, 4, System.Drawing.GraphicsUnit.Pixel);

      BackColor = System.Drawing.Color.Transparent;

      locDiamondPath.AddLines(new System.Drawing.PointF[5]{
        new System.Drawing.PointF(0,0.25f),
        new System.Drawing.PointF(1.75f,1.5f),
        new System.Drawing.PointF(0,2.75f),
        new System.Drawing.PointF(-1.75f,1.5f),
        new System.Drawing.PointF(0,0.25f),
      });
    }

    public IndicatorMode Mode {
      get { return mode; }
      set {
        // Each setter returns early when the value is unchanged, so repeated updates with the same
        // data cause no repaint.
        if (value == mode) return;
        mode = value;
        needsRedraw = true;
      }
    }

    public bool IsWideScale {
      get { return isWideScale; }
      set {
        if (isWideScale == value) return;
        isWideScale = value;
        needsRedraw = true;
      }
    }

    public bool ShowLocLabel {
      get { return showLocLabel; }
      set {
        if (showLocLabel == value) return;
        showLocLabel = value;
        needsRedraw = true;
      }
    }

    public bool HideArc {
      get { return hideArc; }
      set {
        if (hideArc == value) return;
        hideArc = value;
        needsRedraw = true;
      }
    }
    public bool IsAlert {
      get { return isAlert; }
      set {
        if (isAlert == value) return;
        isAlert = value;
        needsRedraw = true;
      }
    }

    public double Deviation {
      get { return deviation; }
      set {
        // Doubles are compared after rounding to two places, so changing 0.123 to 0.124 is ignored
        // because both round to 0.12. NaN never equals itself, so assigning NaN always flags a
        // redraw.
        if (Math.Round(deviation, 2) == Math.Round(value, 2)) return;
        deviation = value;
        needsRedraw = true;
      }
    }

    public double FullScale {
      get { return fullScale; }
      set {
        if (Math.Round(fullScale, 2) == Math.Round(value, 2)) return;
        fullScale = value;
        needsRedraw = true;
      }
    }

    public double Magnitude {
      get { return magnitude; }
      set {
        if (Math.Round(magnitude, 2) == Math.Round(value, 2)) return;
        magnitude = value;
        needsRedraw = true;
      }
    }

    public double Offset {
      get { return offset; }
      set {
        // Offset is compared at four decimal places rather than two.
        if (Math.Round(offset, 4) == Math.Round(value, 4)) return;
        offset = value;
        needsRedraw = true;
      }
    }

    /// <summary>
    /// Coordinates use OnPaint's 40-unit space, with x = 0 at the centre and the scale ends at ±17.
    /// Each translation is undone by the opposite translation, so the caller's transform is where
    /// it started on return.
    /// </summary>
    public static void DrawDeviationBar(System.Drawing.Graphics g, double fullScale, double magnitude, double offset, double? marker) {
      g.DrawRectangle(centerPen, -0.5f, 0, 1, 2);

      scalePen.Color = System.Drawing.Color.White;
      g.DrawLine(scalePen, -17, 0, -17, 2);
      g.DrawLine(scalePen, 17, 0, 17, 2);

      // Brackets grow inward from ±18, with length 17 × magnitude / fullScale and a minimum of 3.
      // For example, fullScale 2 and magnitude 0.5 give 4.25, drawing from -18 to -13.75 and from
      // 18 to 13.75. A zero fullScale gives 1, which is then raised to 3.
      var len = fullScale == 0 ? 1 : (float)(17 * magnitude / fullScale);
      if (len < 3) len = 3;
      // Brackets turn orange when magnitude alone, or magnitude plus the size of the offset,
      // reaches fullScale.
      scalePen.Color = (magnitude >= fullScale || Math.Abs(offset) + magnitude >= fullScale) ? Palette.orange : System.Drawing.Color.White;
      g.DrawLine(scalePen, -18, 0, -18 + len, 0);
      g.DrawLine(scalePen, 18, 0, 18 - len, 0);

      if (!double.IsNaN(offset)) {
        // Offset becomes a fraction of fullScale, clamped to ±1, then is placed at 17 units per
        // whole. For example, offset 1 over fullScale 2 puts the pointer at x = 8.5, and offset 3
        // pins it at 17.
        var relativeLeg = offset / fullScale;
        if (relativeLeg > 1) relativeLeg = 1; else if (relativeLeg < -1) relativeLeg = -1;

        g.TranslateTransform((float)(relativeLeg * 17), 0);
        // A filled pointer means the offset is within range; at the clamp limit only the outline
        // is drawn.
        if (Math.Abs(relativeLeg) != 1) {
          g.FillPath(Palette.magentaBrush, pointerPath);
        } else {
          pointerPen.Color = Palette.magenta;
          g.DrawPath(pointerPen, pointerPath);
        }
        g.TranslateTransform((float)(-relativeLeg * 17), 0);
      }

      if (marker.HasValue) {
        // The marker maps 2.5 to the scale end at 17 and is not clamped, so values beyond ±2.5
        // land outside the end marks.
        g.TranslateTransform((float)(marker.Value / 2.5 * 17), 0);
        pointerPen.Color = System.Drawing.Color.White;
        g.DrawPath(pointerPen, diamondPath);
        g.TranslateTransform((float)(-marker.Value / 2.5 * 17), 0);
      }
    }

    private void DrawDeviationBar(System.Drawing.Graphics g) {
      // The offset's sign is flipped before drawing, and a NaN Deviation hides the diamond marker.
      DrawDeviationBar(g,
          FullScale, Magnitude, -Offset,
          (double.IsNaN(Deviation)) ? (double?) null : (double?) Deviation);
    }

    private void DrawLocalizer(Graphics g) {
      // Spacing is in units per dot: deviation 1 sits at x = 6 on the narrow scale and at x = 12
      // on the wide one.
      float spacing = IsWideScale ? 12 : 6;
      float tickLen = 1.5f;
      float tickLenHalf = tickLen / 2;

      // The tick colour is reset every paint because the pen keeps its colour between paints.
      tickPen.Color = IsAlert ? Palette.orange : System.Drawing.Color.White;

      // When the label is shown, the boxed LOC text replaces the whole scale and diamond.
      if (ShowLocLabel) {
        var rect = new System.Drawing.RectangleF(-5, 0, 10, 3.5f);
        g.DrawRectangle(labelPen, rect.X, rect.Y, rect.Width, rect.Height);
        var fmt = new System.Drawing.StringFormat();
        fmt.Alignment = fmt.LineAlignment = StringAlignment.Center;
        // The rectangle is nudged down 0.35 only after the box has been drawn, so the shift
        // affects the text and not the frame.
        rect.Y += 0.35f;
        g.DrawString("LOC", labelFont, Palette.orangeBrush, rect, fmt);
      } else {
        var dev = Deviation;
        // The diamond position is not clamped; on the narrow scale, deviation 2 reaches the outer
        // dot at x = 12.
        var x = (float)(dev * spacing);

        if (!double.IsNaN(Deviation)) {
          // Save and Restore bracket the translation so the scale marks below are drawn around the
          // centre again.
          var state = g.Save();
          g.TranslateTransform(x, 0);
          // HideArc removes only the diamond; the centre mark and the dots are still drawn.
          if (!HideArc){ 
          using (var penFill = new Pen(IsAlert ? Palette.orangeBrush : Palette.magentaBrush, 0.3f)) {
            penFill.EndCap = LineCap.Square;
            // The diamond is filled while |deviation| is under 2.4 and drawn only as an outline
            // beyond that.
            if (Math.Abs(dev) < 2.4) {
              g.FillPath(IsAlert ? Palette.orangeBrush : Palette.magentaBrush, locDiamondPath);
            } else {
              g.DrawPath(penFill, locDiamondPath);
            }
          }
          }
          g.Restore(state);
        }

        if (isPfdStyle) {
          g.DrawRectangle(tickPen, -tickLenHalf, 0.3f, tickLen, tickLen * 1.5f);
        } else {
          g.DrawLine(tickPen, 0, 0, 0, 3);
        }

        // The wide scale shows one box on each side at ±12, and the narrow scale shows two dots on
        // each side at ±6 and ±12.
        if (IsWideScale) {
          g.DrawRectangle(tickPen, -spacing - tickLenHalf, 0.3f, tickLen, 2);
          g.DrawRectangle(tickPen, spacing - tickLenHalf, 0.3f, tickLen, 2);
        } else {
          g.DrawEllipse(tickPen, -spacing - tickLenHalf, 0.5f, tickLen, tickLen);
          g.DrawEllipse(tickPen, -2 * spacing - tickLenHalf, 0.5f, tickLen, tickLen);
          g.DrawEllipse(tickPen, spacing - tickLenHalf, 0.5f, tickLen, tickLen);
          g.DrawEllipse(tickPen, 2 * spacing - tickLenHalf, 0.5f, tickLen, tickLen);
        }
      }
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e) {
      base.OnPaint(e);

      var g = e.Graphics;
      DisplayForm.instance.ApplyTextQuality(g);
      // Maps the control to 40 by 4 units and moves x = 0 to the horizontal centre, which is the
      // space every drawing routine above assumes.
      g.ScaleTransform(Width / 40f, Height / 4f);
      g.TranslateTransform(20, 0);
      g.Clear(Palette.tftBackground);

      // Off mode draws nothing but the background and the overlay.
      if (Mode == DeviationIndicator.IndicatorMode.Localizer) {
        DrawLocalizer(g);
      } else if (Mode == DeviationIndicator.IndicatorMode.Glideslope) {
        DrawDeviationBar(g);
      }

      DrawOverlay(g, source.GetOverlayState());
    }
  }
}
