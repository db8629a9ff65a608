/*
 * Shows the minimums value for one source, barometric or radio, fixed at construction. An instance
 * draws its label and value only when the PrimaryFlightDisplay's efisData marks its own source as
 * the active one; otherwise it paints just the background and the overlay. Highlighted switches
 * the text from green to orange and requests a redraw only on change.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Gauges
{
	internal sealed class MinimumsDisplay : DisplayBase
	{
		private bool highlighted;

		private bool isRadio;

		private PrimaryFlightDisplay pfd;

		private Font labelFont = new Font(DisplayForm.DisplayFont, 3.5f, GraphicsUnit.Pixel);

		private Font valueFont = new Font(DisplayForm.DisplayFont, 4f, GraphicsUnit.Pixel);

		private StringFormat stringFormat = new StringFormat();

		public bool Highlighted
		{
			get
			{
				return this.highlighted;
			}
			set
			{
				if (this.highlighted != value)
				{
					this.highlighted = value;
					this.needsRedraw = true;
				}
			}
		}

		private int MinimumValue
		{
			get
			{
				// Chooses by the active source in efisData, not by this instance's isRadio;
				// OnPaint only reads it when the two agree, so label and value always match.
				if (!this.pfd.efisData.minimumsIsRadio)
				{
					return this.pfd.efisData.minimumsBaro;
				}
				return this.pfd.efisData.minimumRadio;
			}
		}

		private string MinimumLabel
		{
			get
			{
				if (!this.isRadio)
				{
					return "BARO";
				}
				return "RADIO";
			}
		}

		public MinimumsDisplay(bool isRadio, PrimaryFlightDisplay pfd)
		{
			this.DoubleBuffered = true;
			this.isRadio = isRadio;
			this.pfd = pfd;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			// A 14 by 7 unit grid; the text is centred in the right-hand 9 units, x 5 to 14.
			graphics.ScaleTransform((float)this.Width / 14f, (float)this.Height / 7f);
			graphics.Clear(Palette.tftBackground);
			if (this.pfd.efisData.minimumsIsRadio == this.isRadio)
			{
				Brush brush = (!this.Highlighted) ? Palette.greenBrush : Palette.orangeBrush;
				RectangleF layoutRectangle = new RectangleF(5f, 0f, 9f, 7f);
				this.stringFormat.LineAlignment = StringAlignment.Near;
				this.stringFormat.Alignment = StringAlignment.Center;
				graphics.DrawString(this.MinimumLabel, this.labelFont, brush, layoutRectangle, this.stringFormat);
				this.stringFormat.LineAlignment = StringAlignment.Far;
				// Label top-aligned and value bottom-aligned in one rectangle; string.Concat turns
				// the int into its decimal text, so 200 is drawn as "200".
				graphics.DrawString(string.Concat(this.MinimumValue), this.valueFont, brush, layoutRectangle, this.stringFormat);
			}
			this.DrawOverlay(graphics, this.pfd.GetOverlayState());
		}
	}
}
