/*
 * Paints one red warning line centred in a 24 by 7 unit box, chosen by priority: WINDSHEAR first,
 * then PULL UP, then any caution text other than the empty string, else nothing but the
 * background. Each setter marks needsRedraw only when the value actually changes, and the overlay
 * from the PrimaryFlightDisplay is drawn last, above the message.
 */
using System.Drawing;
using System.Windows.Forms;
namespace Gauges
{
	internal sealed class WarningDisplay : DisplayBase
	{
		private bool pullUp;

		private bool windshear;

		private string cautionText;

		private StringFormat stringFormat;

		private PrimaryFlightDisplay pfd;

		private Font warningFont = new Font(DisplayForm.DisplayFont, 5.8f, GraphicsUnit.Pixel);

		public bool PullUpActive
		{
			get
			{
				return this.pullUp;
			}
			set
			{
				if (this.pullUp != value)
				{
					this.pullUp = value;
					this.needsRedraw = true;
				}
			}
		}

		public bool WindshearActive
		{
			get
			{
				return this.windshear;
			}
			set
			{
				if (this.windshear != value)
				{
					this.windshear = value;
					this.needsRedraw = true;
				}
			}
		}

		public string CautionText
		{
			get
			{
				return this.cautionText;
			}
			set
			{
				// Compared as strings, so assigning the same text again causes no redraw.
				if (this.cautionText != value)
				{
					this.cautionText = value;
					this.needsRedraw = true;
				}
			}
		}

		internal WarningDisplay(PrimaryFlightDisplay pfd)
		{
			this.pfd = pfd;
			base.DoubleBuffered = true;
			this.stringFormat = new StringFormat();
			// Centred on both axes so whichever message is chosen sits in the middle of the box.
			this.stringFormat.LineAlignment = StringAlignment.Center;
			this.stringFormat.Alignment = StringAlignment.Center;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			graphics.ScaleTransform((float)this.Width / 24f, (float)this.Height / 7f);
			graphics.Clear(Palette.tftBackground);
			RectangleF layoutRectangle = new RectangleF(0f, 0f, 25f, 7f);
			// Windshear hides a simultaneous pull-up or caution, and pull-up hides a caution; only
			// one message is ever drawn.
			if (this.WindshearActive)
			{
				graphics.DrawString("WINDSHEAR", this.warningFont, Palette.redBrush, layoutRectangle, this.stringFormat);
			}
			else if (this.PullUpActive)
			{
				graphics.DrawString("PULL UP", this.warningFont, Palette.redBrush, layoutRectangle, this.stringFormat);
			}
			else if (this.CautionText != "")
			{
				graphics.DrawString(this.CautionText, this.warningFont, Palette.redBrush, layoutRectangle, this.stringFormat);
			}
			this.DrawOverlay(graphics, this.pfd.GetOverlayState());
		}
	}
}
