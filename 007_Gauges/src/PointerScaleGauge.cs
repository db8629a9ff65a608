/*
 * Draws a vertical 0 to 15 scale with a green band and a white pointer whose height follows Value,
 * in a logical 25 by 100 space stretched to the control size. The constructor builds both shapes
 * once in that space through ToScale. OnPaint then scales the drawing, draws the band and ticks,
 * and moves the pointer to the clamped value.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Gauges
{
	internal sealed class PointerScaleGauge : DisplayBase
	{
		private GraphicsPath leverPath;

		private GraphicsPath trianglePath;

		private Pen tickLine = new Pen(Brushes.White, 0.5f);

		private Pen mainTickLine = new Pen(Brushes.White, 1f);

		private Font font = new Font("Tahoma", 5f, GraphicsUnit.Pixel);

		private CockpitPanelBase data;

		private double angleDegree;

		public double Value
		{
			get
			{
				return this.angleDegree;
			}
			set
			{
				if (this.angleDegree != value)
				{
					this.angleDegree = value;
					base.needsRedraw = true;
				}
			}
		}

		public PointerScaleGauge(CockpitPanelBase data)
		{
			this.data = data;
            this.DoubleBuffered = true;
			this.leverPath = new GraphicsPath();
			this.trianglePath = new GraphicsPath();
			this.leverPath.AddLines(new PointF[]
			{
				new PointF(0f, -3f),
				new PointF(5f, 0f),
				new PointF(0f, 3f)
			});
			// The band spans y 23 to 53 at x 5 and widens to y 17 to 59 at x 25.
			this.trianglePath.AddLines(new PointF[]
			{
				new PointF(5f, this.ToScale(3.0)),
				new PointF(25f, this.ToScale(2.0)),
				new PointF(25f, this.ToScale(9.0)),
				new PointF(5f, this.ToScale(8.0))
			});
		}

		private float ToScale(double value)
		{
			// Maps a scale value to a logical y at 6 units per step, so 0 gives 5 and 15 gives 95.
			return 5f + (float)(6.0 * value);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			DisplayForm.instance.ApplyTextQuality(g);
			g.ScaleTransform((float)this.Width / 25f, (float)this.Height / 100f);
			g.Clear(Color.DimGray);
			g.FillPath(Brushes.DarkGreen, this.trianglePath);
			RectangleF layoutRectangle = new RectangleF(10f, 0f, 20f, 5f);
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;
			for (int i = 0; i <= 15; i++)
			{
				// Ticks 0, 5, 10 and 15 are drawn with the thicker pen and labelled.
				bool isMainTick = i % 5 == 0;
				float y = this.ToScale((double)i);
				g.DrawLine((isMainTick ? this.mainTickLine : this.tickLine), 5f, y, 10f, y);
				if (isMainTick)
				{
					layoutRectangle.Y = y - layoutRectangle.Height / 2f;
					g.DrawString(i.ToString(), this.font, Brushes.White, layoutRectangle, format);
				}
			}
			double angleDegree = this.Value;
			// Clamping keeps the pointer on the 0 to 15 scale even when Value lies outside it.
			if (angleDegree < 0.0)
			{
				angleDegree = 0.0;
			}
			else if (angleDegree > 15.0)
			{
				angleDegree = 15.0;
			}
			// The pointer path is built around y 0 with its tip at x 5, so translating by the
			// scaled value places the tip at the matching tick.
			g.TranslateTransform(0f, this.ToScale(angleDegree));
			g.FillPath(Brushes.White, this.leverPath);
			base.DrawOverlay(g, this.data.GetOverlayState());
		}
	}
}
