/*
 * Draws three double-buffered cockpit instruments with GDI+: a drum-and-pointer altimeter, a
 * vertical speed dial with a nonlinear scale, and a plain line indicator. Each paint maps a
 * logical space of 100 units onto the control's size. The value setters set needsRedraw only when
 * the shown value actually changes. Every OnPaint finishes by drawing the parent panel's overlay
 * state on top.
 */
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gauges
{
	internal sealed class AltimeterGauge : DisplayBase
	{
		private bool _qnhAlert;

		private bool _minimumsBugOn;

		private double _altitude;

		private double _minimumsBug;

		private CockpitPanelBase parent;

		private GraphicsPath bezelPath;

		private GraphicsPath pointerPath;

		private GraphicsPath bugPath;

		private Rectangle dialRect;

		/// <summary>
		/// Display options read on every paint: meters readout, QNH units and visibility, and
		/// whether the minimums bug is suppressed for radio minimums.
		/// </summary>
		internal EFIS efis = new EFIS();

		private Pen thinPen = new Pen(Brushes.White, 0.8f);

		private Pen pen = new Pen(Brushes.White, 1f);

		private StringFormat centerFormat = new StringFormat();

		private StringFormat rightFormat = new StringFormat();

		private Font largeFont = new Font("Tahoma", 12f, GraphicsUnit.Pixel);

		private Font mediumFont = new Font("Tahoma", 8f, GraphicsUnit.Pixel);

		private Font smallFont = new Font("Tahoma", 6f, GraphicsUnit.Pixel);

		private Font qnhFont = new Font("Tahoma", 6f, GraphicsUnit.Pixel);

		private Font wheelFont = new Font("Tahoma", 10f, GraphicsUnit.Pixel);

		/// <summary>
		/// Built in order in the constructor, because each wheel after the first takes the previous
		/// wheel as an argument.
		/// </summary>
		private NumberWheel[] wheels = new NumberWheel[4];

		public double Altitude
		{
			get
			{
				return _altitude;
			}
			set
			{
				// Comparison is at one decimal, so a small change that rounds the same is dropped
				// entirely: going from 1000.02 to 1000.04 keeps 1000.02 and requests no redraw.
				if (Math.Round(value, 1) != Math.Round(_altitude, 1))
				{
					_altitude = value;
					needsRedraw = true;
				}
			}
		}

		public double MinimumsBug
		{
			get
			{
				return _minimumsBug;
			}
			set
			{
				if (Math.Round(value, 1) != Math.Round(_minimumsBug, 1))
				{
					_minimumsBug = value;
					needsRedraw = true;
				}
			}
		}

		public bool QnhAlert
		{
			get
			{
				return _qnhAlert;
			}
			set
			{
				if (value != _qnhAlert)
				{
					_qnhAlert = value;
					needsRedraw = true;
				}
			}
		}

		public bool MinimumsBugOn
		{
			get
			{
				return _minimumsBugOn;
			}
			set
			{
				if (value != _minimumsBugOn)
				{
					_minimumsBugOn = value;
					needsRedraw = true;
				}
			}
		}

		public AltimeterGauge(CockpitPanelBase parent)
		{
			this.parent = parent;
			base.DoubleBuffered = true;
			dialRect = new Rectangle(2, 2, 96, 96);
			bezelPath = new GraphicsPath();
			// Octagonal bezel with corners cut 13 units in from each side of the 100-unit square.
			bezelPath.AddLines(new PointF[9]
			{
				new PointF(14f, 1f),
				new PointF(86f, 1f),
				new PointF(99f, 14f),
				new PointF(99f, 86f),
				new PointF(86f, 99f),
				new PointF(14f, 99f),
				new PointF(1f, 86f),
				new PointF(1f, 14f),
				new PointF(14f, 1f)
			});
			pointerPath = new GraphicsPath();
			// Pointer head points up (negative y), with its tip at radius 43. It is aimed later by
			// rotating the whole transform.
			pointerPath.AddLines(new PointF[7]
			{
				new PointF(0f, -27f),
				new PointF(-3f, -30f),
				new PointF(-2f, -35f),
				new PointF(0f, -43f),
				new PointF(2f, -35f),
				new PointF(3f, -30f),
				new PointF(0f, -27f)
			});
			bugPath = new GraphicsPath();
			// Two mirrored wedges leave a one-unit gap around the vertical axis. CloseFigure keeps
			// them as separate figures so the second does not join the first.
			bugPath.AddLines(new PointF[4]
			{
				new PointF(-3f, -48f),
				new PointF(-3f, -45f),
				new PointF(-0.5f, -41f),
				new PointF(-0.5f, -48f)
			});
			bugPath.CloseFigure();
			bugPath.AddLines(new PointF[4]
			{
				new PointF(3f, -48f),
				new PointF(3f, -45f),
				new PointF(0.5f, -41f),
				new PointF(0.5f, -48f)
			});
			bugPath.CloseFigure();
			// Divisors step by tens, 10 up to 10000. Only the last wheel uses ZeroNumberWheel, and
			// the line heights and offsets below tune individual wheels after construction.
			wheels[0] = new NumberWheel(mediumFont, null, 10, 10, 2, NumberWheel.ZeroTypeEnum.Constant, 5f, 4.8f, 12f, 12f, Palette.green);
			wheels[1] = new NumberWheel(mediumFont, wheels[0], 100, 1, 1, NumberWheel.ZeroTypeEnum.Constant, 0f, 4.8f, 10f, 12f, Palette.green);
			wheels[2] = new NumberWheel(wheelFont, wheels[1], 1000, 1, 1, NumberWheel.ZeroTypeEnum.Constant, -7f, 4.8f, 10f, 10f, Palette.green);
			wheels[3] = new NumberWheel(wheelFont, wheels[2], 10000, 1, 1, NumberWheel.ZeroTypeEnum.ZeroNumberWheel, -13.5f, 4.8f, 7f, 10f, Palette.green);
			wheels[0].lineHeight = 9f;
			wheels[2].lineHeight = 10f;
			wheels[3].lineHeight = 12f;
			wheels[3].hashYOffset = 1f;
			rightFormat.LineAlignment = StringAlignment.Center;
			rightFormat.Alignment = StringAlignment.Far;
			centerFormat.LineAlignment = (centerFormat.Alignment = StringAlignment.Center);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			base.OnPaint(e);
			// Scales each axis separately, so a non-square control stretches the dial.
			graphics.ScaleTransform((float)Width / 100f, (float)Height / 100f);
			DisplayForm.instance.ApplyTextQuality(graphics);
			graphics.Clear(Palette.tftBackground);
			graphics.FillPath(Brushes.Gray, bezelPath);
			graphics.FillEllipse(Brushes.Black, dialRect);
			// From here on the origin is the dial centre, and all coordinates are relative to it.
			graphics.TranslateTransform(50f, 50f);
			graphics.DrawEllipse(pen, -2f, -2f, 4f, 4f);
			graphics.DrawRectangle(pen, -18f, 5f, 36f, 12f);
			// Wheels are painted before any rotation so their digits stay upright.
			foreach (NumberWheel numberWheel in wheels)
			{
				numberWheel.paint(graphics, Altitude);
			}
			if (efis.meters)
			{
				RectangleF layoutRectangle = new RectangleF(-18f, -10f, 36f, 9f);
				graphics.DrawRectangle(pen, layoutRectangle.X, layoutRectangle.Y, layoutRectangle.Width, layoutRectangle.Height);
				layoutRectangle.Y += 0.3f;
				graphics.DrawString("M", smallFont, Palette.blueBrush, layoutRectangle, rightFormat);
				layoutRectangle.Width -= 7f;
				// Converts feet to metres and rounds to whole metres, so 1000 ft shows 305. The
				// narrowed rectangle right-aligns the number just left of the "M" label.
				graphics.DrawString(Math.Round(Altitude * 0.30480000000000002).ToString(), mediumFont, Brushes.White, layoutRectangle, rightFormat);
			}
			Rectangle rectangle = new Rectangle(-23, -20, 46, 9);
			// QNH is drawn whenever it is not standard, or when showQNH forces it. The colour is
			// white for standard, orange when QnhAlert is set, otherwise green.
			if (!efis.qnhStd || efis.showQNH)
			{
				StringFormat qnhFormat = new StringFormat();
				qnhFormat.Alignment = StringAlignment.Near;
				graphics.DrawString(string.Format(efis.qnhInches ? "{0:00.00}" : "{0:0000}", efis.qnhInches ? efis.qnhInch : efis.qnhMillibar), qnhFont, efis.qnhStd ? Brushes.White : ((!QnhAlert) ? Palette.greenBrush : Palette.orangeBrush), rectangle, qnhFormat);
				qnhFormat.Alignment = StringAlignment.Far;
				graphics.DrawString(efis.qnhInches ? "IN." : "HPA", qnhFont, efis.qnhStd ? Brushes.White : ((!QnhAlert) ? Palette.greenBrush : Palette.orangeBrush), rectangle, qnhFormat);
			}
			graphics.Save();
			// 25 steps of 7.2° each draw a tick at the top and one at the bottom, giving 50 ticks
			// round the dial (20 ft each on a 1000 ft turn). Every fifth tick is long, falling
			// every 36° under a digit. The loop leaves 180° of accumulated rotation, which the
			// next line undoes.
			for (int j = 0; j < 25; j++)
			{
				int tickLength = ((j % 5 == 0) ? 8 : 5);
				graphics.DrawLine(thinPen, 0f, -40f, 0f, -40 - tickLength);
				graphics.DrawLine(thinPen, 0f, 40f, 0f, 40 + tickLength);
				graphics.RotateTransform(7.2f);
			}
			graphics.RotateTransform(-180f);
			// Digit positions come from sin/cos rather than rotation so the text stays upright.
			// For example, 0 lands at (0, -32) at the top and 3 at 108° clockwise.
			for (int k = 0; k < 10; k++)
			{
				double angle = Math.PI * (double)k * 36.0 / 180.0;
				float x = (float)Math.Sin(angle) * 32f;
				float y = (float)Math.Cos(angle) * -32f;
				RectangleF digitRectangle = new RectangleF(x - 7.5f, y - 5f, 15f, 10f);
				graphics.DrawString(k.ToString(), largeFont, Brushes.White, digitRectangle, centerFormat);
			}
			// The bug uses only the altitude within each thousand: 1250 gives 250, which is 90°.
			// It is rotated back afterwards so the pointer rotation starts from zero. A negative
			// value gives a negative angle that lands on the same position, since -90° equals
			// 270°.
			if (MinimumsBugOn && !efis.minimumsIsRadio)
			{
				float bugAngle = (float)(MinimumsBug % 1000.0) * 360f / 1000f;
				graphics.RotateTransform(bugAngle);
				graphics.FillPath(Palette.greenBrush, bugPath);
				graphics.RotateTransform(-bugAngle);
			}
			// One revolution per 1000 ft, so 3750 ft puts the pointer at 270°.
			graphics.RotateTransform((float)(Altitude % 1000.0) * 360f / 1000f);
			graphics.DrawLine(pen, 0, -2, 0, -28);
			graphics.FillPath(Brushes.White, pointerPath);
			DrawOverlay(graphics, parent.GetOverlayState());
		}
	}

	internal sealed class VerticalSpeedGauge : DisplayBase
	{
		private CockpitPanelBase parent;

		private double? _verticalSpeed;

		private GraphicsPath needlePath;

		/// <summary>
		/// Angles in degrees for climb rates only. Paint mirrors them to draw the descent half.
		/// </summary>
		private float[] minorTicks;

		private float[] majorTicks;

		private Pen thinPen = new Pen(Brushes.White, 0.8f);

		private Pen warnPen = new Pen(Palette.orangeBrush, 0.8f);

		private Font largeFont = new Font("Tahoma", 12f, GraphicsUnit.Pixel);

		private Font halfFont = new Font("Tahoma", 10f, GraphicsUnit.Pixel);

		private Font labelFont = new Font("Tahoma", 7f, GraphicsUnit.Pixel);

		private StringFormat centerFormat = new StringFormat();

		public double? VerticalSpeed
		{
			get
			{
				return _verticalSpeed;
			}
			set
			{
				// Equal values at one decimal and null-to-null are both ignored. Any change
				// between null and a value always triggers a redraw.
				if (value.HasValue && _verticalSpeed.HasValue && Math.Round(value.Value, 1) == Math.Round(_verticalSpeed.Value, 1))
				{
					return;
				}
				if (!value.HasValue && !_verticalSpeed.HasValue)
				{
					return;
				}
				_verticalSpeed = value;
				needsRedraw = true;
			}
		}

		public VerticalSpeedGauge(CockpitPanelBase parent)
		{
			this.parent = parent;
			base.DoubleBuffered = true;
			centerFormat.LineAlignment = (centerFormat.Alignment = StringAlignment.Center);
			List<float> list = new List<float>();
			List<float> list2 = new List<float>();
			// Major ticks fall at 500 and at every thousand. Minor ticks fall every 100 below 1000
			// and at each remaining multiple of 500 above 2000 (2500, 3500 and so on). The
			// 1000–2000 band gets none here.
			for (int i = 0; i <= 6000; i += 100)
			{
				bool isMajor = i % 1000 == 0 || i == 500;
				bool isMinor = ((i <= 1000 || i >= 2000) ? ((i <= 2000 || i % 500 != 0) ? (i < 1000) : true) : false);
				if (isMajor)
				{
					list2.Add(ToAngle(i));
				}
				else if (isMinor)
				{
					list.Add(ToAngle(i));
				}
			}
			// The only minor tick inside the 1000–2000 band.
			list.Add(ToAngle(1600.0));
			majorTicks = list2.ToArray();
			minorTicks = list.ToArray();
			needlePath = new GraphicsPath();
			needlePath.AddLines(new PointF[5]
			{
				new PointF(-2.5f, 0f),
				new PointF(-2.5f, -35f),
				new PointF(0f, -42f),
				new PointF(2.5f, -35f),
				new PointF(2.5f, 0f)
			});
		}

		/// <summary>
		/// Piecewise-linear scale with the rate clamped to ±6000: 0–1000 maps to 0–60°, 1000–2000
		/// to 60–110°, 2000–4000 to 110–150°, and 4000–6000 to 150–170°. For example, 3000 gives
		/// 110 + 1000·40/2000 = 130°, and -1500 gives -85°. The sign is taken before clamping, but
		/// clamping does not change it. No finite input reaches the final return.
		/// </summary>
		private float ToAngle(double rate)
		{
			int sign = Math.Sign(rate);
			if (rate < -6000.0)
			{
				rate = -6000.0;
			}
			else if (rate > 6000.0)
			{
				rate = 6000.0;
			}
			double magnitude = Math.Abs(rate);
			if (magnitude <= 1000.0)
			{
				return (float)(60.0 * rate / 1000.0);
			}
			if (magnitude <= 2000.0)
			{
				return (float)((double)(60 * sign) + (magnitude - 1000.0) * (double)sign * 50.0 / 1000.0);
			}
			if (magnitude <= 4000.0)
			{
				return (float)((double)(110 * sign) + (magnitude - 2000.0) * (double)sign * 40.0 / 2000.0);
			}
			if (magnitude <= 6000.0)
			{
				return (float)((double)(150 * sign) + (magnitude - 4000.0) * (double)sign * 20.0 / 2000.0);
			}
			return 0f;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			base.OnPaint(e);
			graphics.ScaleTransform((float)Width / 100f, (float)Height / 100f);
			DisplayForm.instance.ApplyTextQuality(graphics);
			graphics.Clear(Palette.tftBackground);
			graphics.TranslateTransform(50f, 50f);
			// The arc runs clockwise from 10° to 350°, leaving a 20° gap on the right where the
			// "6" label sits.
			graphics.DrawArc(thinPen, -48f, -48f, 96f, 96f, 10f, 340f);
			graphics.DrawLine(thinPen, -5f, 0f, -28f, 0f);
			// Ticks are drawn straight up, and a tick at scale angle a needs a net rotation of a −
			// 90 so that zero points left. Starting lastAngle at 90 stands for the untouched
			// transform. Each step rotates only by the difference from the previous angle.
			float lastAngle = 90f;
			foreach (float angle in majorTicks)
			{
				graphics.RotateTransform(angle - lastAngle);
				graphics.DrawLine(thinPen, 0f, -40f, 0f, -48f);
				lastAngle = angle;
			}
			foreach (float angle in minorTicks)
			{
				graphics.RotateTransform(angle - lastAngle);
				graphics.DrawLine(thinPen, 0f, -40f, 0f, -45f);
				lastAngle = angle;
			}
			// The same angles negated draw the descent half below the horizontal.
			foreach (float angle in majorTicks)
			{
				graphics.RotateTransform(0f - angle - lastAngle);
				graphics.DrawLine(thinPen, 0f, -40f, 0f, -48f);
				lastAngle = 0f - angle;
			}
			foreach (float angle in minorTicks)
			{
				graphics.RotateTransform(0f - angle - lastAngle);
				graphics.DrawLine(thinPen, 0f, -40f, 0f, -45f);
				lastAngle = 0f - angle;
			}
			// Returns the transform to unrotated, which the label maths and the needle rotation
			// below both depend on.
			graphics.RotateTransform(0f - lastAngle + 90f);
			int[] labels = new int[5] { 0, 500, 1000, 2000, 4000 };
			foreach (int rate in labels)
			{
				// Labels are placed at radius 34 with zero on the left; 1000 maps to 60°, which
				// gives about (-17, -29) in the upper left. Text shows thousands, with 500 as ".5"
				// in a smaller font.
				double radians = Math.PI * (double)ToAngle(rate) / 180.0;
				float x = (float)Math.Cos(radians) * -34f;
				float y = (float)Math.Sin(radians) * -34f;
				RectangleF layoutRectangle = new RectangleF(x - 7.5f, y - 7.5f, 15f, 15f);
				string s = ((rate == 500) ? ".5" : (rate / 1000).ToString());
				Font font = ((rate != 500) ? largeFont : halfFont);
				graphics.DrawString(s, font, Brushes.White, layoutRectangle, centerFormat);
				if (rate != 0)
				{
					// Reflects the box across the horizontal axis to repeat the label on the
					// descent side. Zero is skipped because it sits on that axis.
					layoutRectangle.Y = 0f - layoutRectangle.Y - layoutRectangle.Height;
					graphics.DrawString(s, font, Brushes.White, layoutRectangle, centerFormat);
				}
			}
			graphics.DrawString("6", largeFont, Brushes.White, 40f, -7f);
			// With no speed, an orange VSI flag in the lower right replaces the needle.
			if (!VerticalSpeed.HasValue)
			{
				RectangleF rectangleF = new RectangleF(29f, 41f, 20f, 8f);
				centerFormat.LineAlignment = (centerFormat.Alignment = StringAlignment.Center);
				graphics.DrawRectangle(warnPen, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
				graphics.DrawString("VSI", labelFont, Palette.orangeBrush, rectangleF, centerFormat);
			}
			else
			{
				// The needle is built pointing up, so subtracting 90 uses the same
				// zero-on-the-left scale as the ticks.
				graphics.RotateTransform(ToAngle(VerticalSpeed.Value) - 90f);
				graphics.FillPath(Brushes.White, needlePath);
				graphics.DrawEllipse(thinPen, -3f, -3f, 6f, 6f);
				graphics.FillEllipse(Brushes.Black, -2.5f, -2.5f, 5f, 5f);
			}
			DrawOverlay(graphics, parent.GetOverlayState());
		}
	}

	internal sealed class LinearIndicator : DisplayBase
	{
		private CockpitPanelBase parent;

		private bool vertical;

		private Pen thinPen;

		public LinearIndicator(CockpitPanelBase parent, bool vertical, Color color)
		{
			thinPen = new Pen(color, 0.8f);
			this.vertical = vertical;
			base.DoubleBuffered = true;
			this.parent = parent;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			base.OnPaint(e);
			graphics.Clear(Palette.tftBackground);
			if (vertical)
			{
				// Only the long axis spans 100 units, so the line runs the full height along the
				// left edge. The horizontal case draws along the top edge.
				graphics.ScaleTransform((float)Width / 1f, (float)Height / 100f);
				graphics.DrawLine(thinPen, 0, 0, 0, 100);
			}
			else
			{
				graphics.ScaleTransform((float)Width / 100f, (float)Height / 1f);
				graphics.DrawLine(thinPen, 0, 0, 100, 0);
			}
			DisplayForm.instance.ApplyTextQuality(graphics);
			DrawOverlay(graphics, parent.GetOverlayState());
		}
	}
}
