/*
 * Draws a six-row engine readout: each row has a centred label, the index-0 value on the left and
 * the index-1 value on the right. OnPaint hands each array to DrawRow with a row slot, a decimal
 * count and whether the per-channel flags apply. The fuel row swaps its data and label when
 * FuelUsedMode is set. Changing the mode or the flags only marks the panel for redraw, and
 * resizing rebuilds the fonts from the new height.
 */
using BeldaLor;
using ObdeTro;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Gauges
{
	internal sealed class EngineGaugePanel : DisplayBase
	{
		private Interpolator[] n1;

		private Interpolator[] ff;

		private Interpolator[] ffkgs;

		private Interpolator[] oilPressure;

		private Interpolator[] oilTemp;

		private Interpolator[] oilQuantity;

		private Interpolator[] vibration;

		private CockpitPanelBase data;

		private bool kgs = false;

		/// <summary>
		/// Index 0 gates the left value and index 1 the right one, so any array assigned here needs
		/// at least two elements.
		/// </summary>
		public bool[] ChannelEnabled = new bool[2];

		private Font smallFont;

		private Font largeFont;

		public bool FuelUsedMode
		{
			get
			{
				return this.kgs;
			}
			set
			{
				// An unchanged value returns early so no redraw is requested.
				if (value == this.kgs)
				{
					return;
				}
				this.kgs = value;
				base.needsRedraw = true;
			}
		}

		public void SetChannelEnabled(bool[] value)
		{
			this.ChannelEnabled = value;
			base.needsRedraw = true;
		}

		public EngineGaugePanel(Interpolator[] n1, Interpolator[] ff, Interpolator[] ffkgs, Interpolator[] oilPressure, Interpolator[] oilTemp, Interpolator[] oilQuantity, Interpolator[] vibration, CockpitPanelBase data)
		{
			this.data = data;
            this.DoubleBuffered = true;
			this.n1 = n1;
			this.ff = ff;
			this.ffkgs = ffkgs;
			this.oilPressure = oilPressure;
			this.oilTemp = oilTemp;
			this.oilQuantity = oilQuantity;
			this.vibration = vibration;
			// The fonts depend on Height, so they are built here from the initial size and again
			// in OnResize.
			this.SetFonts();
		}

		private void DrawRow(Graphics g, string description, Interpolator[] value, int index, bool checkEnabled, int decimals)
		{
			this.DrawRow(g, description, value, index, checkEnabled, decimals, 1.0);
		}

		private void DrawRow(Graphics g, string description, Interpolator[] value, int index, bool checkEnabled, int decimals, double conversionFactor)
		{
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			// Integer division splits the height into six equal rows. For example, Height 125
			// gives 20-pixel rows at tops 0 to 100 and leaves 5 pixels unused at the bottom.
			float rowHeight = (float)(this.Height / 6);
			float top = (float)index * rowHeight;
			RectangleF layoutRectangle = new RectangleF(0f, top, (float)this.Width, rowHeight);
			if (this.FuelUsedMode && description == "FF")
			{
				description = "FUEL USED";
			}
			g.DrawString(description, this.smallFont, Palette.blueBrush, layoutRectangle, stringFormat);
			string format;
			// Any decimals value other than 0 or 1 falls back to two places.
			switch (decimals)
			{
			case 0:
				format = "0";
				break;
			case 1:
				format = "0.0";
				break;
			default:
				format = "0.00";
				break;
			}
			// When checkEnabled is false the value is drawn whatever the channel flag says.
			if (!checkEnabled || this.ChannelEnabled[0])
			{
				string s = string.Format("{0:" + format + "}", value[0].value * conversionFactor);
				stringFormat.Alignment = StringAlignment.Near;
				// Padding to four characters pushes shorter left values inward, so "5.0" becomes "
				// 5.0".
				g.DrawString(s.PadLeft(4), this.largeFont, Brushes.White, layoutRectangle, stringFormat);
			}
			if (!checkEnabled || this.ChannelEnabled[1])
			{
				string s2 = string.Format("{0:" + format + "}", value[1].value * conversionFactor);
				stringFormat.Alignment = StringAlignment.Far;
				g.DrawString(s2, this.largeFont, Brushes.White, layoutRectangle, stringFormat);
			}
		}

		private void SetFonts()
		{
			this.smallFont = new Font(DisplayForm.DisplayFont, 1.3f * (float)this.Height / 10f, GraphicsUnit.Pixel);
			this.largeFont = new Font(DisplayForm.DisplayFont, (float)(this.Height / 6), FontStyle.Bold, GraphicsUnit.Pixel);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			this.SetFonts();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			// Any nonzero Operator setting makes the factor 2.20462262. Only the FF row receives
			// it, and the other rows use 1.0.
			double conversionFactor = (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.Operator) == 0) ? 1.0 : 2.20462262;
			graphics.Clear(Palette.tftBackground);
			this.DrawRow(graphics, "N2", this.n1, 0, false, 1);
			// In fuel-used mode the alternate array is shown and both channels are drawn
			// regardless of ChannelEnabled, because checkEnabled is then false.
			this.DrawRow(graphics, "FF", this.FuelUsedMode ? this.ffkgs : this.ff, 1, !this.FuelUsedMode, 2, conversionFactor);
			this.DrawRow(graphics, "OIL PRESS", this.oilPressure, 2, true, 0);
			this.DrawRow(graphics, "OIL TEMP", this.oilTemp, 3, true, 0);
			this.DrawRow(graphics, "OIL QTY", this.oilQuantity, 4, false, 0);
			this.DrawRow(graphics, "VIB", this.vibration, 5, false, 1);
			// The overlay is drawn last so it lands on top of the rows.
			base.DrawOverlay(graphics, this.data.GetOverlayState());
		}
	}
}
