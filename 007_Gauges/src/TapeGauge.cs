/*
 * Draws a vertical tape gauge in a 100×100 design space that is scaled to the control. The value
 * maps linearly onto the scale, from minValue at Y 90 up to maxValue at Y 10. Each paint draws the
 * scale line, yellow caution ticks and end bars, then a triangular pointer and a boxed readout.
 * Both of these take their colour from ValueColor. The CurrentValue and CautionLow setters queue a
 * repaint only when the value actually changes. rightAligned mirrors the whole layout.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Gauges
{
	internal sealed class TapeGauge : DisplayBase
	{
		/// <summary>
		/// These are the X of the left layout's scale line and the X of the right layout's pointer
		/// tip.
		/// </summary>
		private const float LeftScaleX = 25f, RightPointerX = 76f;

		private bool rightAligned;
		private double maxValue, minValue;
		private bool redAtMax, redAtMin;
		private double? cautionHigh;
		private double? cautionLow;
		private double? currentValue;

		public bool IsFailed;
		private Font valueFont = new Font(FontFamily.GenericSansSerif, 25f, GraphicsUnit.Pixel);
		private string format;
		private StringFormat valueFormat = new StringFormat();

		private Pen scalePen = new Pen(Brushes.White, 3f);
		private Pen cautionPen = new Pen(Brushes.Yellow, 3f);
		private PointF[] pointer;
		private RectangleF valueBox;
		private CockpitPanelBase panel;

		public TapeGauge(
			bool rightAligned,
			double maxValue,
			double minValue,
			bool redAtMax,
			bool redAtMin,
			double? cautionHigh,
			double? cautionLow,
			string format,
			CockpitPanelBase panel)
		{
			this.panel = panel;

			this.rightAligned = rightAligned;
			this.maxValue = maxValue;
			this.minValue = minValue;
			this.redAtMax = redAtMax;
			this.redAtMin = redAtMin;
			this.cautionHigh = cautionHigh;
			this.cautionLow = cautionLow;

			// Wraps the caller's specifier, so "F1" becomes "{0:F1}" and 12.34 is shown as 12.3.
			this.format = "{0:" + format + "}";
			DoubleBuffered = true;

			// The first point is the tip next to the scale, and the other two form the outer base.
			// Only the X values are set here, and OnPaint fills in the Y values.
			pointer = rightAligned
				? new PointF[]
				{
					new PointF(RightPointerX, 0),
					new PointF(95f, 0),
					new PointF(95, 0)
				}
				: new PointF[]
				{
					new PointF(LeftScaleX - 1, 0),
					new PointF(4f, 0),
					new PointF(4f, 0)
				};

			valueBox = rightAligned
				? new RectangleF(10f, 35f, 55f, 30f)
				: new RectangleF(35f, 35f, 55f, 30f);

			valueFormat.LineAlignment = StringAlignment.Center;
			valueFormat.Alignment = rightAligned ? StringAlignment.Far : StringAlignment.Near;
		}

		public double? CautionLow
		{
			get
			{
				return cautionLow;
			}
			set
			{
				if (value == cautionLow)
					return;
				cautionLow = value;
				// Invalidate is queued with BeginInvoke so the setter can run off the UI thread;
				// BeginInvoke requires the control's handle to exist.
				BeginInvoke(new MethodInvoker(Invalidate));
			}
		}

		public double? CurrentValue
		{
			get
			{
				return currentValue;
			}
			set
			{
				if (currentValue == value)
					return;
				currentValue = value;
				BeginInvoke(new MethodInvoker(Invalidate));
			}
		}

		/// <summary>
		/// Checks in priority order: red at a flagged limit, then orange at or beyond cautionHigh,
		/// then orange at or below CautionLow. White is used when there is no value or IsFailed is
		/// set.
		/// </summary>
		private Color ValueColor
		{
			get
			{
				if (CurrentValue.HasValue && !IsFailed)
				{
					if (redAtMax && CurrentValue.Value >= maxValue
						|| redAtMin && CurrentValue.Value <= minValue)
						return Palette.red;
					if (cautionHigh.HasValue)
					{
						if (CurrentValue.Value >= cautionHigh.Value)
							return Palette.orange;
					}
					if (CautionLow.HasValue)
					{
						if (CurrentValue.Value <= CautionLow.Value)
							return Palette.orange;
					}
				}
				return Color.White;
			}
		}

		private Brush ValueBrush
		{
			get
			{
				if (ValueColor == Palette.red)
					return Palette.redBrush;
				else if (ValueColor == Palette.orange)
					return Palette.orangeBrush;
				return Brushes.White;
			}
		}

		private float? CautionHighY
		{
			get
			{
				return cautionHigh is double e
					? new float?(ValueToY(e))
					: null;
			}
		}

		private float? CautionLowY
		{
			get
			{
				return CautionLow is double e
					? new float?(ValueToY(e))
					: null;
			}
		}

		/// <summary>
		/// With min 0 and max 100, a value of 25 gives 90 - 25*80/100 = 70. Values outside the
		/// range fall outside 10..90, because nothing clamps them.
		/// </summary>
		private float ValueToY(double value)
		{
			value -= minValue;
			return (float)(90 - value * 80 / (maxValue - minValue));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var graphics = e.Graphics;

			DisplayForm.instance.ApplyTextQuality(graphics);
			graphics.ScaleTransform(Width / 100f, Height / 100f);
			graphics.Clear(Palette.tftBackground);
			// With right alignment the scale sits at X 75, the end bars span 65..95 and the
			// caution ticks span 75..85. With left alignment these become 25, 5..35 and 15..25.
			var iSide = rightAligned ? 75 : (int)LeftScaleX;
			var iDegreeSide = rightAligned ? iSide - 10 : iSide - 20;
			var iDegreeTicks = rightAligned ? iSide : iSide - 10;

			// The pen is reset to white here, because the end of the previous paint recoloured it
			// for the value box.
			scalePen.Color = Color.White;

			graphics.DrawLine(scalePen, iSide, 10, iSide, 90);

			if (CautionHighY.HasValue)
				graphics.DrawLine(cautionPen,
					iDegreeTicks, CautionHighY.Value,
					iDegreeTicks + 10, CautionHighY.Value);
			if (CautionLowY.HasValue)
				graphics.DrawLine(cautionPen,
					iDegreeTicks, CautionLowY.Value,
					iDegreeTicks + 10, CautionLowY.Value);

			if (redAtMax)
				graphics.DrawLine(scalePen, iDegreeSide, 10, iDegreeSide + 30, 10);
			if (redAtMin)
				graphics.DrawLine(scalePen, iDegreeSide, 90, iDegreeSide + 30, 90);

			if (CurrentValue.HasValue)
			{
				var pointerY = ValueToY(CurrentValue.Value);

				var tri = pointer;

				// The same array is modified on every paint, so only the Y values change and the
				// triangle spans 16 units.
				tri[0].Y = pointerY;
				tri[1].Y = pointerY - 8;
				tri[2].Y = pointerY + 8;

				graphics.FillPolygon(ValueBrush, tri);
			}

			scalePen.Color = ValueColor;
			graphics.DrawRectangle(scalePen,
				valueBox.X, valueBox.Y - 1.5f,
				valueBox.Width, valueBox.Height);

			if (CurrentValue.HasValue)
			{
				graphics.DrawString(
					string.Format(format, CurrentValue.Value),
					valueFont,
					ValueBrush,
					valueBox, valueFormat);
			}

			DrawOverlay(graphics, panel.GetOverlayState());
		}
	}
}
