/*
 * Draws a small altitude readout on a 14 by 11 logical grid: the rounded altitude, an optional
 * reference label, an "ALT" caption, and then the owning panel's overlay. Each property setter
 * sets needsRedraw only when its value actually changes, and OnPaint reads the current properties.
 */
using Gauges;
using BeldaLor;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gauges
{
	internal sealed class AltitudeIndicator : DisplayBase
	{
		public int Altitude
		{
			get
			{
				return this.altitude;
			}
			set
			{
				if (this.Altitude != value)
				{
					this.altitude = value;
					needsRedraw = true;
				}
			}
		}

		public bool Alert
		{
			get
			{
				return this.alert;
			}
			set
			{
				if (this.alert != value)
				{
					this.alert = value;
					needsRedraw = true;
				}
			}
		}

		public bool ShowSourceLabel
		{
			get
			{
				return this.showSourceLabel;
			}
			set
			{
				if (this.showSourceLabel != value)
				{
					this.showSourceLabel = value;
					needsRedraw = true;
				}
			}
		}

		public double ReferenceAltitude
		{
			get
			{
				return this.referenceAltitude;
			}
			set
			{
				// Values are compared after rounding to one decimal, so a move from 100.02 to
				// 100.04 is ignored and leaves the stored value unchanged.
				if (Math.Round(this.referenceAltitude, 1) != Math.Round(value, 1))
				{
					this.referenceAltitude = value;
					needsRedraw = true;
				}
			}
		}

		public bool RadioMode
		{
			get
			{
				return this.radioMode;
			}
			set
			{
				if (this.radioMode != value)
				{
					this.radioMode = value;
					needsRedraw = true;
				}
			}
		}

		public AltitudeIndicator(CockpitPanelBase panel, bool isDecisionHeight)
		{
			this.panel = panel;
			this.isDecisionHeight = isDecisionHeight;
			this.DoubleBuffered = true;
			this.textRect = new Rectangle(0, 0, 14, 12);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			// Scaling lets every rectangle, coordinate and pixel-unit font size below be given in
			// the 14 by 11 grid, whatever the control's size.
			graphics.ScaleTransform((float)this.Width / 14f, (float)this.Height / 11f);
			graphics.Clear(Palette.tftBackground);
			// At 2500 or above, only the background and the overlay are drawn.
			if (this.Altitude < 2500)
			{
				// Above 100 the value rounds up to a multiple of 10, otherwise to a multiple of 2.
				// For example, 347 shows as 350 and 57 shows as 58.
				int num = (this.Altitude > 100) ? 10 : 2;
				int num2 = (int)Math.Ceiling((double)this.Altitude / (double)num) * num;
				this.format.LineAlignment = (this.format.Alignment = StringAlignment.Center);
				graphics.DrawString(num2.ToString(), this.valueFont, Brushes.White, this.textRect,
					format);
				if (this.ShowSourceLabel)
				{
					this.format.LineAlignment = StringAlignment.Far;
					// In decision-height mode the label reads "DH" with no space before the
					// truncated reference, as in "DH200".
					string s = string.Concat(new string[]
					{
						this.isDecisionHeight ? "DH" : (this.RadioMode ? "RADIO " : "BARO "),
						((int)this.ReferenceAltitude).ToString()
					});
					graphics.DrawString(s, this.labelFont,
						this.Alert ? Palette.orangeBrush : Palette.greenBrush,
						this.textRect, format);
				}
				if (this.Altitude > 500)
				{
					this.format.LineAlignment = StringAlignment.Near;
					this.format.Alignment = StringAlignment.Center;
					// The caption's x position depends on the width of the value text it
					// accompanies.
					float width = graphics.MeasureString(num2.ToString(), this.valueFont).Width;
					graphics.DrawString("ALT", this.captionFont, Brushes.White, 14f - width, 0f);
				}
			}
			this.DrawOverlay(graphics, this.panel.GetOverlayState());
		}

		private bool isDecisionHeight;

		private int altitude;

		private double referenceAltitude;

		private bool radioMode;

		private bool alert;

		private bool showSourceLabel;

		private CockpitPanelBase panel;

		private Rectangle textRect;

		private Font valueFont = new Font("Tahoma", 4f, GraphicsUnit.Pixel);

		private Font labelFont = new Font("Tahoma", 2.5f, GraphicsUnit.Pixel);

		private Font captionFont = new Font("Tahoma", 3.5f, GraphicsUnit.Pixel);

		private StringFormat format = new StringFormat();
	}
}
