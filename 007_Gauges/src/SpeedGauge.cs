/*
 * Draws an airspeed dial on a 115-unit square canvas scaled to the control size. Speeds map to
 * clockwise angles from twelve o'clock through SpeedToAngle, which every tick, arc, label and
 * pointer shares. Setters store incoming values and raise needsRedraw only on real change;
 * SetLabels turns speed/name pairs into cached angles and texts and queues an Invalidate. OnPaint
 * builds the face in layers: bezel, scale, coloured bands, digit wheels, secondary readout,
 * reference bugs, labels, then needle and bug on top.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using BeldaLor;

namespace Gauges
{
	internal sealed class SpeedGauge : DisplayBase
	{
		private double currentValue;

		private double bugAngle;

		private double rangeMinimum;

		private double secondaryValue;

		private double bugSpeed;

		private double cautionSpeed;

		private double rangeMaximum;

		public bool ShowRangeArc;

		/// <summary>
		/// Last array given to SetLabels, kept so an identical array can be ignored without
		/// rebuilding the labels.
		/// </summary>
		private double[] lastLabelData;

		internal double MarkerValue;

		internal double[] SpeedReferences;

		/// <summary>
		/// OnPaint reads its Length with no null check, so the constructor fills it with an empty
		/// array through SetLabels(null).
		/// </summary>
		internal float[] LabelAngles;

		internal string[] LabelTexts;

		/// <summary>
		/// Three chained digit wheels: index 0 takes 1 as its next wheel, and 1 takes 2.
		/// </summary>
		private readonly NumberWheel[] numberWheels = new NumberWheel[3];

		private CockpitPanelBase panel;

		private GraphicsPath bezelPath;

		private GraphicsPath needlePath;

		private GraphicsPath bugPath;

		private GraphicsPath markerPath;

		private Rectangle dialRect;

		private Pen whitePen = new Pen(Brushes.White, 1f);

		private Pen whiteThickPen = new Pen(Brushes.White, 2f);

		private Pen redThickPen = new Pen(Palette.red, 2f);

		private Pen redPen = new Pen(Palette.red, 1f);

		private Pen yellowThickPen = new Pen(Color.Yellow, 2f);

		private Pen yellowPen = new Pen(Color.Yellow, 1f);

		private Pen greenPen = new Pen(Palette.green, 1f);

		private Pen redDashedPen = new Pen(Color.Red, 2f);

		private Font smallFont = new Font("Tahoma", 6f, GraphicsUnit.Pixel);

		private Font mediumFont = new Font("Tahoma", 7f, GraphicsUnit.Pixel);

		private Font wheelFont = new Font("Tahome", 13f, GraphicsUnit.Pixel);

		/// <summary>
		/// Shared by several DrawString calls; the V1 text briefly switches it to far alignment and
		/// then resets it to center.
		/// </summary>
		private StringFormat centeredFormat = new StringFormat();

		public double CurrentValue
		{
			get
			{
				return this.currentValue;
			}
			set
			{
				if (this.currentValue == value)
				{
					return;
				}
				this.currentValue = value;
				this.needsRedraw = true;
			}
		}

		public double SecondaryValue
		{
			get
			{
				return this.secondaryValue;
			}
			set
			{
				if (this.secondaryValue == value)
				{
					return;
				}
				this.secondaryValue = value;
				this.needsRedraw = true;
			}
		}

		public double BugAngle
		{
			get
			{
				return this.bugAngle;
			}
			set
			{
				if (this.bugAngle == value)
				{
					return;
				}
				this.bugAngle = value;
				this.needsRedraw = true;
			}
		}

		public double RangeMinimum
		{
			get
			{
				return this.rangeMinimum;
			}
			set
			{
				// Values below 45 are raised to 45; comparing at two decimals keeps tiny changes
				// from forcing a repaint.
				value = Math.Max(value, 45.0);
				if (Math.Round(this.rangeMinimum, 2) == Math.Round(value, 2))
				{
					return;
				}
				this.rangeMinimum = value;
				this.needsRedraw = true;
			}
		}

		public double BugSpeed
		{
			get
			{
				return this.bugSpeed;
			}
			set
			{
				if (Math.Round(this.bugSpeed, 2) == Math.Round(value, 2))
				{
					return;
				}
				this.bugSpeed = value;
				this.needsRedraw = true;
			}
		}

		public double CautionSpeed
		{
			get
			{
				return this.cautionSpeed;
			}
			set
			{
				if (Math.Round(this.cautionSpeed, 2) == Math.Round(value, 2))
				{
					return;
				}
				this.cautionSpeed = value;
				this.needsRedraw = true;
			}
		}

		public double RangeMaximum
		{
			get
			{
				return this.rangeMaximum;
			}
			set
			{
				// Same floor of 45 and two-decimal comparison as RangeMinimum.
				value = Math.Max(value, 45.0);
				if (Math.Round(this.rangeMaximum, 2) == Math.Round(value, 2))
				{
					return;
				}
				this.rangeMaximum = value;
				this.needsRedraw = true;
			}
		}

		/// <summary>
		/// Returns degrees clockwise from the top in three linear segments. 60 to 250 spans 0 to
		/// about 244.29 at 90 degrees per 70 knots, so 130 gives 90. 250 to 300 spans about 244.29
		/// to 270. 300 to 450 adds 0.45 degrees per knot, so 450 gives 337.5.
		/// </summary>
		private float SpeedToAngle(double speed)
		{
			// Speeds under 60 sit at the scale start.
			if (speed < 60.0)
			{
				speed = 60.0;
			}
			if (speed <= 250.0)
			{
				return (float)(speed - 60.0) * 90f / 70f;
			}
			if (speed <= 300.0)
			{
				return (float)((speed - 250.0) * 25.714279174804688 / 50.0) + 244.28572f;
			}
			if (speed <= 450.0)
			{
				return (float)(270.0 + (speed - 300.0) * 45.0 / 100.0);
			}
			// Speeds above 450 return 0, which puts them at the top like 60.
			return 0f;
		}

		/// <summary>
		/// Takes pairs laid out as [position, speed, position, speed, ...]. An odd trailing element
		/// is dropped by the halving; a null array yields empty label arrays.
		/// </summary>
		internal void SetLabels(double[] labelData)
		{
			// An array matching the last one in length and every element returns early, so
			// repeating the same data costs no rebuild or repaint.
			if (labelData != null && this.lastLabelData != null && labelData.Length == this.lastLabelData.Length)
			{
				bool changed = false;
				for (int i = 0; i < labelData.Length; i++)
				{
					if (labelData[i] != this.lastLabelData[i])
					{
						changed = true;
						break;
					}
				}
				if (!changed)
				{
					return;
				}
			}
			this.lastLabelData = labelData;
			int count = (labelData == null) ? 0 : (labelData.Length >> 1);
			float[] angles = new float[count];
			string[] texts = new string[count];
			for (int j = 0; j < count; j++)
			{
				int position = (int)labelData[j * 2];
				// Position 0 is labelled "UP"; any other value is printed as its integer, e.g. {0,
				// 210, 5, 190} gives "UP" at 210 and "5" at 190.
				texts[j] = ((position == 0) ? "UP" : position.ToString());
				angles[j] = this.SpeedToAngle(labelData[j * 2 + 1]);
			}
			this.LabelTexts = texts;
			this.LabelAngles = angles;
			// The repaint is queued through BeginInvoke onto the control's thread and only once
			// the control sits on a form.
			if (base.ParentForm != null)
			{
				base.BeginInvoke(new MethodInvoker(this.Invalidate));
			}
		}

		public SpeedGauge(CockpitPanelBase panel)
		{
			this.panel = panel;
			base.DoubleBuffered = true;
			this.centeredFormat.Alignment = StringAlignment.Center;
			this.centeredFormat.LineAlignment = StringAlignment.Center;
			this.numberWheels[2] = new NumberWheel(this.wheelFont, null, 1, 1, 1, NumberWheel.ZeroTypeEnum.ZERO_TYPE_NO_ZERO, 3f, 5f, 10f, 15f, Palette.green);
			this.numberWheels[1] = new NumberWheel(this.wheelFont, this.numberWheels[2], 10, 1, 1, NumberWheel.ZeroTypeEnum.ZERO_TYPE_NO_ZERO, -5f, 5f, 10f, 15f, Palette.green);
			this.numberWheels[0] = new NumberWheel(this.wheelFont, this.numberWheels[1], 100, 1, 1, NumberWheel.ZeroTypeEnum.ZERO_TYPE_NO_ZERO, -13f, 5f, 10f, 15f, Palette.green);
			// All three wheels share a 12-unit line height.
			this.numberWheels[0].lineHeight = (this.numberWheels[1].lineHeight = (this.numberWheels[2].lineHeight = 12f));
			this.bezelPath = new GraphicsPath();
			this.bezelPath.AddLines(new PointF[]
			{
				new PointF(-36f, -49f),
				new PointF(36f, -49f),
				new PointF(49f, -36f),
				new PointF(49f, 36f),
				new PointF(36f, 49f),
				new PointF(-36f, 49f),
				new PointF(-49f, 36f),
				new PointF(-49f, -36f),
				new PointF(-36f, -49f)
			});
			this.needlePath = new GraphicsPath();
			this.needlePath.AddLines(new PointF[]
			{
				new PointF(0f, -27f),
				new PointF(-3f, -30f),
				new PointF(-2f, -35f),
				new PointF(0f, -43f),
				new PointF(2f, -35f),
				new PointF(3f, -30f),
				new PointF(0f, -27f)
			});
			this.bugPath = new GraphicsPath();
			this.bugPath.AddLines(new PointF[]
			{
				new PointF(-3f, -48f),
				new PointF(-3f, -45f),
				new PointF(-0.5f, -41f),
				new PointF(-0.5f, -48f)
			});
			this.bugPath.CloseFigure();
			this.bugPath.AddLines(new PointF[]
			{
				new PointF(3f, -48f),
				new PointF(3f, -45f),
				new PointF(0.5f, -41f),
				new PointF(0.5f, -48f)
			});
			this.bugPath.CloseFigure();
			this.markerPath = new GraphicsPath();
			this.markerPath.AddLines(new PointF[]
			{
				new PointF(0f, -42f),
				new PointF(-2f, -45f),
				new PointF(-2f, -50f),
				new PointF(2f, -50f),
				new PointF(2f, -45f),
				new PointF(0f, -42f)
			});
			// The dial is a circle of radius 48 around the origin that the paint transform moves
			// to the canvas center.
			this.dialRect = new Rectangle(-48, -48, 96, 96);
			this.SetLabels(null);
			this.redDashedPen.DashStyle = DashStyle.Custom;
			this.redDashedPen.DashPattern = new float[]
			{
				3f,
				3f
			};
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			try
			{
				graphics.Clear(Palette.tftBackground);
				// 115 logical units span each side, and the origin moves to the center; the 57.5
				// offset is in logical units because it comes after the scale.
				graphics.ScaleTransform((float)base.Width / 115f, (float)base.Height / 115f);
				graphics.TranslateTransform(57.5f, 57.5f);
				// The tick loops pile up rotations; this saved state lets Restore return to an
				// unrotated frame afterward.
				GraphicsState gstate = graphics.Save();
				graphics.FillPath(Brushes.Gray, this.bezelPath);
				graphics.FillEllipse(Brushes.Black, this.dialRect);
				// Each 5-knot step turns 6.428 degrees (5 × 90 / 70), the same slope as
				// SpeedToAngle's first segment. The turn is skipped after 250 so the next loop
				// starts from 250's angle. Multiples of 10 get the long tick.
				for (int i = 60; i <= 250; i += 5)
				{
					int tickEnd = (i % 10 == 0) ? -48 : -46;
					graphics.DrawLine(this.whitePen, 0, -40, 0, tickEnd);
					if (i != 250)
					{
						graphics.RotateTransform(6.42857122f);
					}
				}
				for (int j = 260; j <= 300; j += 10)
				{
					// Each 10-knot step turns one fifth of the 250-to-300 segment, about 5.14
					// degrees, which ends at 270 for 300.
					graphics.RotateTransform((this.SpeedToAngle(300.0) - this.SpeedToAngle(250.0)) / 5f);
					int tickEnd2 = (j == 300) ? -48 : -46;
					graphics.DrawLine(this.whitePen, 0, -40, 0, tickEnd2);
				}
				for (int k = 310; k <= 450; k += 10)
				{
					// 4.5 degrees per 10 knots matches the 0.45 degrees per knot above 300;
					// multiples of 50 get long ticks.
					graphics.RotateTransform(4.5f);
					int tickEnd3 = (k % 50 == 0) ? -48 : -46;
					graphics.DrawLine(this.whitePen, 0, -40, 0, tickEnd3);
				}
				graphics.Restore(gstate);
				gstate = graphics.Save();
				if (this.ShowRangeArc)
				{
					float minAngle = this.SpeedToAngle(this.RangeMinimum);
					float maxAngle = this.SpeedToAngle(this.RangeMaximum);
					// DrawArc's -90 start puts zero at twelve o'clock, so the sweep equals the
					// SpeedToAngle result: red from the scale start to the minimum, and yellow
					// from the minimum to the maximum when the maximum lies further round.
					graphics.DrawArc(this.redThickPen, this.dialRect, -90f, minAngle);
					if (maxAngle > minAngle)
					{
						graphics.DrawArc(this.yellowThickPen, this.dialRect, -90f + minAngle, maxAngle - minAngle);
					}
				}
				float bugSpeedAngle;
				float overspeedSweep;
				float cautionAngle;
				// A zero BugSpeed turns off this arc and the caution band.
				if (this.BugSpeed != 0.0)
				{
					bugSpeedAngle = this.SpeedToAngle(this.BugSpeed);
					overspeedSweep = this.SpeedToAngle(450.0) - bugSpeedAngle;
					// White is drawn first and red dashes (3 on, 3 off) over it, so the band from
					// BugSpeed up to 450 alternates red and white.
					graphics.DrawArc(this.whiteThickPen, this.dialRect, -90f + bugSpeedAngle, overspeedSweep);
					graphics.DrawArc(this.redDashedPen, this.dialRect, -90f + bugSpeedAngle, overspeedSweep);
					// Each rotate is undone by its negative. The state saved after Restore is
					// never restored again, so later drawing depends on these pairs.
					graphics.RotateTransform(bugSpeedAngle);
					graphics.DrawLine(this.redPen, 0, -40, 0, -48);
					graphics.RotateTransform(-bugSpeedAngle);
					if (this.CautionSpeed != 0.0)
					{
						cautionAngle = this.SpeedToAngle(this.CautionSpeed);
						// The caution band and tick are skipped when the two angles are within 2
						// degrees. The sweep is bugSpeedAngle minus cautionAngle, so its sign
						// follows their order.
						if (Math.Abs(bugSpeedAngle - cautionAngle) > 2f)
						{
							graphics.DrawArc(this.yellowThickPen, this.dialRect, -90f + cautionAngle, bugSpeedAngle - cautionAngle);
							graphics.RotateTransform(cautionAngle);
							graphics.DrawLine(this.yellowPen, 0, -40, 0, -48);
							graphics.RotateTransform(-cautionAngle);
						}
					}
				}
				graphics.DrawEllipse(this.whitePen, -2, -2, 4, 4);
				graphics.DrawRectangle(this.whitePen, -15, 5, 30, 15);
				// Wheel input is floored at 45 even though the needle uses the raw value.
				double wheelValue = (this.CurrentValue < 45.0) ? 45.0 : this.CurrentValue;
				this.numberWheels[2].paint(graphics, wheelValue);
				this.numberWheels[1].paint(graphics, wheelValue);
				this.numberWheels[0].paint(graphics, wheelValue);
				Rectangle prect = new Rectangle(-9, -12, 18, 8);
				graphics.DrawRectangle(this.whitePen, prect);
				// The ".00" format has no integer digit, so values under 1 drop the leading zero:
				// 0.78 shows as ".78", and 1.5 as "1.50".
				graphics.DrawString(string.Format("{0:.00}", this.SecondaryValue), this.mediumFont, Brushes.White, prect, this.centeredFormat);
				for (int l = 60; l <= 400; l += 10)
				{
					// Labels at 60, 80 … 240, and 250 on the first segment, then 300, 350 and 400.
					if ((l <= 250 && (l == 250 || l % 20 == 0)) || (l > 250 && l % 50 == 0))
					{
						// Using sin for x and negative cos for y places text clockwise from the
						// top at radius 35, matching the rotation direction of the ticks.
						double radians = 3.1415926535897931 * (double)this.SpeedToAngle((double)l) / 180.0;
						float labelX = (float)Math.Sin(radians) * 35f;
						float labelY = (float)Math.Cos(radians) * -35f;
						RectangleF labelRect = new RectangleF(labelX - 7.5f, labelY - 2.5f, 15f, 5f);
						graphics.DrawString(l.ToString(), this.smallFont, Brushes.White, labelRect, this.centeredFormat);
					}
				}
				if (this.SpeedReferences != null)
				{
					// If either of the first two references is zero, the reference marks are
					// replaced by an orange "NO" / "VSPD" caption at the right edge.
					if (this.SpeedReferences[0] == 0.0 || this.SpeedReferences[1] == 0.0)
					{
						RectangleF noSpeedsRect = new RectangleF(51f, -25f, 7.5f, 30f);
						graphics.DrawString("NO", this.smallFont, Palette.orangeBrush, 48.5f, -30f);
						graphics.DrawString("VSPD", this.smallFont, Palette.orangeBrush, noSpeedsRect);
					}
					else
					{
						RectangleF textRect = new RectangleF(0f, -57.5f, 35f, 7.5f);
						this.centeredFormat.Alignment = StringAlignment.Far;
						graphics.DrawString("V1 " + this.SpeedReferences[0], this.smallFont, Palette.greenBrush, textRect, this.centeredFormat);
						// Resets both alignments to center so the "1"/"R" tags and flap labels
						// below keep centered layout.
						this.centeredFormat.Alignment = (this.centeredFormat.LineAlignment = StringAlignment.Center);
						for (int m = 0; m < 2; m++)
						{
							float referenceAngle = this.SpeedToAngle(this.SpeedReferences[m]);
							// Tags are nudged 2 degrees either side of their tick, "1" before and
							// "R" after, so the two can sit close without covering each other.
							double radians2 = 3.1415926535897931 * (double)(referenceAngle + ((m == 0) ? -2 : 2)) / 180.0;
							float textX = (float)Math.Sin(radians2) * 55f;
							float textY = (float)Math.Cos(radians2) * -55f;
							textRect = new RectangleF(textX - 5f, textY - 5f, 10f, 10f);
							graphics.DrawString((m == 0) ? "1" : "R", this.smallFont, Palette.greenBrush, textRect, this.centeredFormat);
							graphics.RotateTransform(referenceAngle);
							graphics.DrawLine(this.greenPen, 0, -46, 0, -52);
							graphics.RotateTransform(-referenceAngle);
						}
						if (this.MarkerValue != 0.0)
						{
							// The marker is placed 15 knots above MarkerValue, and a zero value
							// hides it.
							float markerAngle = this.SpeedToAngle(this.MarkerValue + 15.0);
							graphics.RotateTransform(markerAngle);
							graphics.FillPath(Brushes.White, this.markerPath);
							graphics.RotateTransform(-markerAngle);
						}
					}
				}
				// Flap labels reuse the angles cached by SetLabels; each gets a tick inside the
				// dial and its text at radius 55.
				for (int n = 0; n < this.LabelAngles.Length; n++)
				{
					double radians3 = 3.1415926535897931 * (double)this.LabelAngles[n] / 180.0;
					float flapX = (float)Math.Sin(radians3) * 55f;
					float flapY = (float)Math.Cos(radians3) * -55f;
					graphics.RotateTransform(this.LabelAngles[n]);
					graphics.DrawLine(this.greenPen, 0, -40, 0, -48);
					graphics.RotateTransform(-this.LabelAngles[n]);
					RectangleF flapRect = new RectangleF(flapX - 5f, flapY - 5f, 10f, 10f);
					graphics.DrawString(this.LabelTexts[n], this.smallFont, Palette.greenBrush, flapRect, this.centeredFormat);
				}
				// Rotates the frame so the shaft and needle shape point at the current speed.
				graphics.RotateTransform(this.SpeedToAngle(this.CurrentValue));
				graphics.DrawLine(this.whitePen, 0, -2, 0, -28);
				graphics.FillPath(Brushes.White, this.needlePath);
				// This relative turn leaves the total rotation at SpeedToAngle(BugAngle), so
				// BugAngle is converted as a speed.
				graphics.RotateTransform(this.SpeedToAngle(this.BugAngle) - this.SpeedToAngle(this.CurrentValue));
				graphics.FillPath(Palette.magentaBrush, this.bugPath);
				this.DrawOverlay(graphics, this.panel.GetOverlayState());
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so a failed frame leaves the handler
				// without ending the paint cycle.
				Startup.LogException(ex);
			}
		}
	}
}
