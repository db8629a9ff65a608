/*
 * Draws a radio altitude readout for a flight display in one of two layouts, chosen on each paint
 * by a setup item: a compact rounded number, or a dial with tick marks, a sweep arc and a minimums
 * bug. The property setters store altitude, status flag and warning state and set needsRedraw, so
 * a repaint follows. The parent display supplies the minimums, the current speed, failure-flag
 * drawing and the overlay state. Both layouts set up a scaled coordinate space centred on the
 * panel, draw an RA failure flag when the status is NCD, and finish with the overlay. Any
 * exception thrown while painting is logged and not rethrown.
 */
using System;
using ObdeTro;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BeldaLor;

namespace Gauges
{
	internal sealed class RadioAltimeterPanel : DisplayBase
	{
		public bool showScale;

		/// <summary>
		/// Only the dial layout reads this flag. When it is false, the ticks, arc and bug are
		/// skipped even in the low-altitude case.
		/// </summary>
		public bool showDial;

		/// <summary>
		/// Starts as NCD, so a new panel shows the RA failure flag until a status is assigned.
		/// </summary>
		private Zentenor429.DataFlags altitudeStatus = Zentenor429.DataFlags.NCD;

		private int radioAltitude;

		private Font valueFont = new Font(DisplayForm.DisplayFont, 7f, GraphicsUnit.Pixel);

		/// <summary>
		/// A small closed triangle in the dial's 15-unit space. Its tip sits 7 units above the
		/// centre and its base 1.8 units nearer the centre. It is rotated to the minimums angle
		/// before it is drawn.
		/// </summary>
		private PointF[] minimumsBug;

		private PrimaryFlightDisplay parentDisplay;

		private bool isWarning;

		private bool isRadioActive;

		public bool IsWarning
		{
			get
			{
				return this.isWarning;
			}
			set
			{
				if (this.isWarning != value)
				{
					this.isWarning = value;
					this.needsRedraw = true;
				}
			}
		}

		public bool IsRadioActive
		{
			get
			{
				return this.isRadioActive;
			}
			// Unlike the other setters, this one sets needsRedraw on every assignment, even when
			// the value does not change.
			set
			{
				if (value != this.isRadioActive)
				{
					this.isRadioActive = value;
				}
				this.needsRedraw = true;
			}
		}

		/// <summary>
		/// Null unless the parent's EFIS data marks the minimums as radio-based. The dial draws the
		/// bug and the RADIO text only when this has a value.
		/// </summary>
		private int? RadioMinimums
		{
			get
			{
				bool flag = !this.parentDisplay.efisData.minimumsIsRadio;
				int? result;
				if (flag)
				{
					result = default(int?);
				}
				else
				{
					result = new int?(this.parentDisplay.efisData.minimumRadio);
				}
				return result;
			}
		}

		public Zentenor429.DataFlags AltitudeStatus
		{
			get
			{
				return this.altitudeStatus;
			}
			set
			{
				bool flag = this.AltitudeStatus == value;
				if (!flag)
				{
					this.altitudeStatus = value;
					this.needsRedraw = true;
				}
			}
		}

		public int RadioAltitude
		{
			get
			{
				return this.radioAltitude;
			}
			set
			{
				bool flag = this.radioAltitude == value;
				if (!flag)
				{
					this.radioAltitude = value;
					this.needsRedraw = true;
				}
			}
		}

		public RadioAltimeterPanel(PrimaryFlightDisplay parentDisplay)
		{
			this.parentDisplay = parentDisplay;
			this.DoubleBuffered = true;
			float num = -7f;
			this.minimumsBug = new PointF[]
			{
				new PointF(0f, num),
				new PointF(1f, num + 1.8f),
				new PointF(-1f, num + 1.8f),
				new PointF(0f, num)
			};
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				// The setup item is read on every paint, so a change switches the layout at the
				// next redraw. A value of 0 selects the compact readout.
				bool flag = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.ISIS_RA_DsipayType) == 0;
				if (flag)
				{
					this.PaintCompact(e);
				}
				else
				{
					this.PaintDial(e);
				}
			}
			catch (Exception getException)
			{
				Startup.LogException(getException);
			}
		}

		protected void PaintCompact(PaintEventArgs paintArgs)
		{
			base.OnPaint(paintArgs);
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			Graphics graphics = paintArgs.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			graphics.Clear(Palette.tftBackground);
			// Maps the panel to a 15 by 5 unit space using integer division, so a 150 by 50 panel
			// gives a scale of 10. The translate then moves the origin to the centre.
			graphics.ScaleTransform((float)(this.Width / 15), (float)(this.Height / 5));
			graphics.TranslateTransform(7.5f, 2f);
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			Zentenor429.DataFlags zenteNor = this.AltitudeStatus;
			if (zenteNor != Zentenor429.DataFlags.NCD)
			{
				// Only FT and NO draw a number. Any other status except NCD leaves just the
				// overlay.
				if (zenteNor == Zentenor429.DataFlags.FT || zenteNor == Zentenor429.DataFlags.NO)
				{
					graphics.TranslateTransform(0f, -2.5f);
					RectangleF layoutRectangle = new RectangleF(-15f, 0f, 30f, 8f);
					// Rounds the value up to a step of 2 at or below 100 and a step of 10 above
					// it. For example, 37 shows as 38 and 243 shows as 250.
					int num = (this.RadioAltitude <= 100) ? 2 : 10;
					int num2 = (int)Math.Ceiling((double)this.RadioAltitude / (double)num) * num;
					graphics.DrawString(num2.ToString(), this.valueFont, Brushes.White, layoutRectangle, stringFormat);
				}
			}
			else
			{
				this.parentDisplay.DrawFailureFlag(graphics, "RA", 1.0);
			}
			stringFormat.Dispose();
			this.DrawOverlay(graphics, this.parentDisplay.GetOverlayState());
		}

		protected void PaintDial(PaintEventArgs paintArgs)
		{
			base.OnPaint(paintArgs);
			Brush brush = this.IsWarning ? Brushes.Orange : Brushes.White;
			StringFormat stringFormat = new StringFormat();
			stringFormat.LineAlignment = StringAlignment.Center;
			Graphics graphics = paintArgs.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			graphics.Clear(Palette.tftBackground);
			// Maps the panel to a 15 by 15 unit space with the origin at the dial centre, which
			// gives a radius of 7.5.
			graphics.ScaleTransform((float)(this.Width / 15), (float)(this.Height / 15));
			graphics.TranslateTransform(7.5f, 7.5f);
			// This saved state is centred and unrotated. The tick and arc steps restore to it
			// before applying their own rotations.
			GraphicsState gstate = graphics.Save();
			stringFormat.LineAlignment = StringAlignment.Center;
			stringFormat.Alignment = StringAlignment.Center;
			Zentenor429.DataFlags zenteNor = this.AltitudeStatus;
			if (zenteNor != Zentenor429.DataFlags.NCD)
			{
				if (zenteNor == Zentenor429.DataFlags.FT || zenteNor == Zentenor429.DataFlags.NO || zenteNor == Zentenor429.DataFlags.NCD)
				{
					RectangleF rect = new RectangleF(-7.5f, -7.5f, 15f, 15f);
					// The dial is drawn only below 1000 and when the parent's speed tape reads
					// above 50. Otherwise, the else branch shows the radio minimums as text.
					bool flag = this.RadioAltitude < 1000 && this.parentDisplay.speedTape.CurrentSpeed > 50.0 && this.AltitudeStatus != Zentenor429.DataFlags.NCD;
					if (flag)
					{
						bool dialShown = this.showDial;
						if (dialShown)
						{
							// Draws ten ticks 36 degrees apart, each running from radius 7.5 in to
							// radius 6.
							for (int i = 0; i < 10; i++)
							{
								graphics.DrawLine(new Pen(brush, 0.5f), 0f, 7.5f, 0f, 6f);
								graphics.RotateTransform(36f);
							}
							graphics.Restore(gstate);
							gstate = graphics.Save();
							// Rotating by -90 puts the arc's start at the top, because GDI+ arc
							// angles start at three o'clock and run clockwise.
							graphics.RotateTransform(-90f);
							float num = 0.5f;
							// The arc is inset by half the pen width so it stays inside the
							// rectangle. Its sweep is computed in integers at 360 degrees per
							// 1000: an altitude of 250 sweeps 90 degrees.
							graphics.DrawArc(new Pen(brush, num), rect.X + num / 2f, rect.Y + num / 2f, rect.Width - num, rect.Height - num, 0f, (float)(360 * this.RadioAltitude / 1000));
							graphics.Restore(gstate);
							bool radioActive = this.IsRadioActive;
							if (radioActive)
							{
								bool flag2 = this.RadioMinimums != null;
								if (flag2)
								{
									gstate = graphics.Save();
									// The bug turns by the same 360-per-1000 ratio as the arc, so
									// minimums of 200 place it 72 degrees clockwise from the top.
									graphics.RotateTransform(360f * (float)this.RadioMinimums.Value / 1000f);
									graphics.DrawLines(new Pen(this.IsWarning ? Brushes.Orange : Brushes.Lime, 0.3f), this.minimumsBug);
									graphics.Restore(gstate);
								}
							}
						}
					}
					else
					{
						bool radioActive2 = this.IsRadioActive;
						if (radioActive2)
						{
							bool flag2 = this.RadioMinimums != null;
							if (flag2)
							{
								gstate = graphics.Save();
								stringFormat.LineAlignment = StringAlignment.Far;
								stringFormat.Alignment = StringAlignment.Near;
								// Draws a RADIO label on the left and the minimums value on the
								// right, both bottom-aligned to 3 units above the centre.
								graphics.DrawString("RADIO", new Font(DisplayForm.DisplayFont, 3f, GraphicsUnit.Pixel), Brushes.Lime, -7.5f, -3f, stringFormat);
								stringFormat.LineAlignment = StringAlignment.Far;
								stringFormat.Alignment = StringAlignment.Far;
								graphics.DrawString(this.RadioMinimums.ToString(), new Font(DisplayForm.DisplayFont, 4.5f, GraphicsUnit.Pixel), Brushes.Lime, 7.5f, -3f, stringFormat);
								graphics.Restore(gstate);
							}
						}
					}
					bool flag3 = this.AltitudeStatus != Zentenor429.DataFlags.NCD;
					if (flag3)
					{
						gstate = graphics.Save();
						// Uses the same rounding as the compact layout: 99 shows as 100 and 101
						// shows as 110.
						int num2 = (this.RadioAltitude <= 100) ? 2 : 10;
						graphics.TranslateTransform(0.5f, 0.5f);
						int num3 = (int)Math.Ceiling((double)this.RadioAltitude / (double)num2) * num2;
						stringFormat.LineAlignment = StringAlignment.Center;
						stringFormat.Alignment = StringAlignment.Center;
						graphics.DrawString(num3.ToString(), this.valueFont, Brushes.White, 0f, 0f, stringFormat);
						graphics.Restore(gstate);
					}
				}
			}
			else
			{
				this.parentDisplay.DrawFailureFlag(graphics, "RA", 1.0);
			}
			stringFormat.Dispose();
			// The overlay is drawn last so that it sits on top of the readout.
			this.DrawOverlay(graphics, this.parentDisplay.GetOverlayState());
		}
	}
}
