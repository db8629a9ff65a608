/*
 * Paints an autopilot status box showing a mode label plus the CWS R and CWS P flags, each of
 * which can be outlined for a while after it changes. The property setters record a change time
 * and a highlight flag per slot (0 for the label, 1 and 2 for the flags) and set needsRedraw.
 * ExpireFlags clears highlights older than 10 seconds. OnPaint reads the values and flags, draws
 * in a 15 by 14.5 unit coordinate space, and finishes with the overlay state from the owning
 * PrimaryFlightDisplay.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace Gauges
{
	internal sealed class AutopilotDisplay : DisplayBase
	{
		private bool cwsP;

		private bool cwsR;

		/// <summary>
		/// When true, the "SINGLE CH" label and its outline are drawn green instead of orange.
		/// </summary>
		public bool greenMode;

		private string modeLabel;

		/// <summary>
		/// Shared by every DrawString call in OnPaint and changed between them, so each draw must
		/// set the alignment it needs.
		/// </summary>
		private StringFormat stringFormat;

		private PrimaryFlightDisplay pfd;

		private Font modeFont = new Font(DisplayForm.DisplayFont, 6f, GraphicsUnit.Pixel);

		private Font singleFont = new Font(DisplayForm.DisplayFont, 5f, GraphicsUnit.Pixel);

		private Font channelFont = new Font(DisplayForm.DisplayFont, 6f, GraphicsUnit.Pixel);

		private Font cwsFont = new Font(DisplayForm.DisplayFont, 3f, GraphicsUnit.Pixel);

		/// <summary>
		/// Slot 0 belongs to the mode label and slots 1 and 2 to the CWS flags; a set slot makes
		/// OnPaint draw an outline box until ExpireFlags clears it.
		/// </summary>
		private bool[] highlightFlags = new bool[3];

		/// <summary>
		/// Time of the last change for the matching highlightFlags slot, which ExpireFlags measures
		/// its 10-second window from.
		/// </summary>
		private DateTime[] changeTimes = new DateTime[3];

		private Pen cwsBoxPen = new Pen(Palette.orangeBrush, 0.4f);

		private Pen singleChannelPen = new Pen(Palette.orangeBrush, 0.4f);

		private Pen modeBoxPen = new Pen(Palette.greenBrush, 0.4f);

		public string ModeLabel
		{
			get
			{
				return this.modeLabel;
			}
			set
			{
				if (this.modeLabel != value)
				{
					this.modeLabel = value;
					// Any non-null new label is highlighted; setting null turns the highlight off
					// and leaves the old change time as it was.
					this.highlightFlags[0] = (this.modeLabel != null);
					if (this.modeLabel != null)
					{
						this.changeTimes[0] = DateTime.Now;
					}
					this.needsRedraw = true;
				}
			}
		}

		public bool CwsPVisible
		{
			get
			{
				return this.cwsP;
			}
			set
			{
				if (this.cwsP != value)
				{
					this.cwsP = value;
					this.highlightFlags[1] = this.cwsP;
					// The time is stamped whenever the value flips, but the highlight is only
					// raised when it becomes true.
					this.changeTimes[1] = DateTime.Now;
					this.needsRedraw = true;
				}
			}
		}

		public bool CwsRVisible
		{
			get
			{
				return this.cwsR;
			}
			set
			{
				if (this.cwsR != value)
				{
					this.cwsR = value;
					this.highlightFlags[2] = this.cwsR;
					this.changeTimes[2] = DateTime.Now;
					this.needsRedraw = true;
				}
			}
		}

		internal AutopilotDisplay(PrimaryFlightDisplay pfd)
		{
			this.pfd = pfd;
			base.DoubleBuffered = true;
			this.stringFormat = new StringFormat();
			this.stringFormat.LineAlignment = StringAlignment.Far;
			this.cwsBoxPen.EndCap = LineCap.Square;
		}

		public void ExpireFlags()
		{
			for (int i = 0; i < this.highlightFlags.Length; i++)
			{
				// A flag stays set until this runs more than 10 seconds after its change; a label
				// changed at t = 0 keeps its box until the first call after t = 10 s.
				if (this.highlightFlags[i] && DateTime.Now.Subtract(this.changeTimes[i]).TotalSeconds > 10.0)
				{
					this.highlightFlags[i] = false;
					this.needsRedraw = true;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics graphics = e.Graphics;
			DisplayForm.instance.ApplyTextQuality(graphics);
			// Maps the control onto a 15 by 14.5 unit grid so all coordinates below ignore pixel
			// size; a 150 by 145 pixel control gives 10 pixels per unit.
			graphics.ScaleTransform((float)this.Width / 15f, (float)this.Height / 14.5f);
			graphics.Clear(Palette.tftBackground);
			// Reset here because the CWS branches of the previous paint left the shared format at
			// Near or Far alignment.
			this.stringFormat.Alignment = StringAlignment.Center;
			this.stringFormat.LineAlignment = StringAlignment.Far;
			RectangleF rectangleF = new RectangleF(0f, 1f, 15f, 13.5f);
			// Only the exact strings "SINGLE CH" and "AUTOPILOT" get special layouts; any other
			// label, null included, goes to the generic green branch.
			if (this.ModeLabel == "SINGLE CH")
			{
				this.singleChannelPen.Color = (!this.greenMode) ? Palette.orange : Palette.green;
				Brush brush = (!this.greenMode) ? Palette.orangeBrush : Palette.greenBrush;
				if (this.highlightFlags[0])
				{
					// Closed outline: a wide band from y 4.5 to 10 with a narrower tab from x 4 to
					// 10.5 hanging down to y 14, framing SINGLE above CH.
					graphics.DrawLines(this.singleChannelPen, new PointF[]
					{
						new PointF(0.5f, 4.5f),
						new PointF(14f, 4.5f),
						new PointF(14f, 10f),
						new PointF(10.5f, 10f),
						new PointF(10.5f, 14f),
						new PointF(4f, 14f),
						new PointF(4f, 10f),
						new PointF(0.5f, 10f),
						new PointF(0.5f, 4.5f)
					});
				}
				// SINGLE is centred vertically and CH sits against the bottom of the same
				// rectangle, so the two words stack without a newline.
				this.stringFormat.LineAlignment = StringAlignment.Center;
				graphics.DrawString("SINGLE", this.singleFont, brush, rectangleF, this.stringFormat);
				this.stringFormat.LineAlignment = StringAlignment.Far;
				graphics.DrawString("CH", this.channelFont, brush, rectangleF, this.stringFormat);
			}
			else if (this.ModeLabel == "AUTOPILOT")
			{
				graphics.DrawString("AUTO\nPILOT", this.modeFont, Palette.orangeBrush, rectangleF, this.stringFormat);
			}
			else
			{
				if (this.highlightFlags[0])
				{
					// The box covers y 8.5 to 14, the lower area where a bottom-aligned
					// single-line label lands.
					graphics.DrawRectangle(this.modeBoxPen, rectangleF.X, 8.5f, rectangleF.Width - 0.5f, 5.5f);
				}
				graphics.DrawString(this.ModeLabel, this.modeFont, Palette.greenBrush, rectangleF, this.stringFormat);
			}
			// Entered while the text is shown or while highlight slot 1 is still set, so a box can
			// remain after the text is gone until ExpireFlags clears it.
			if (this.CwsRVisible || this.highlightFlags[1])
			{
				// Near on both axes puts this text in the top-left corner.
				this.stringFormat.Alignment = StringAlignment.Near;
				this.stringFormat.LineAlignment = StringAlignment.Near;
				if (this.highlightFlags[1])
				{
					graphics.DrawRectangle(this.cwsBoxPen, 8f, rectangleF.Y - 0.5f, 6.6f, 3f);
				}
				if (this.CwsRVisible)
				{
					graphics.DrawString("CWS R", this.cwsFont, Palette.orangeBrush, rectangleF, this.stringFormat);
				}
			}
			if (this.CwsPVisible || this.highlightFlags[2])
			{
				// Far horizontally and Near vertically puts this text in the top-right corner.
				this.stringFormat.Alignment = StringAlignment.Far;
				this.stringFormat.LineAlignment = StringAlignment.Near;
				if (this.highlightFlags[2])
				{
					graphics.DrawRectangle(this.cwsBoxPen, rectangleF.X, rectangleF.Y - 0.5f, 7f, 3f);
				}
				if (this.CwsPVisible)
				{
					graphics.DrawString("CWS P", this.cwsFont, Palette.orangeBrush, rectangleF, this.stringFormat);
				}
			}
			// Drawn last so the overlay sits above all gauge content.
			this.DrawOverlay(graphics, this.pfd.GetOverlayState());
		}
	}
}
