/*
 * Shows navigation modes in up to three columns of a gray strip: a top-row mode in each column
 * and, in the extended layout, a lower-row mode under columns two and three. NavModes takes the
 * whole mode array; its setter and the Extended setter stamp change times and set 10-second
 * highlight flags for the three top-row slots. ExpireFlags clears expired flags, and OnPaint draws
 * text, boxes and the overlay from the owning panel.
 */
using ObdeTro;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Gauges
{
	internal sealed class NavModeDisplay : DisplayBase
	{
		/// <summary>
		/// OnPaint reads indexes 0 to 4, so a non-null array needs at least five entries: 0 to 2
		/// are the top row of each column, 3 and 4 the lower row of columns two and three.
		/// </summary>
		private NavModeEnum[] navModes;

		private CockpitPanelBase panel;

		private bool extended;

		private Font modeFont;

		private Font armedFont;

		private Pen dividerPen = new Pen(Color.White, 0.4f);

		private Pen boxPen = new Pen(Palette.green, 0.4f);

		/// <summary>
		/// Set to construction time, with all flags false, so no highlight exists before the first
		/// change.
		/// </summary>
		private DateTime[] changeTimes = new DateTime[3];

		private bool[] highlightFlags = new bool[3];

		public bool Extended
		{
			get
			{
				return this.extended;
			}
			set
			{
				if (value != this.extended)
				{
					this.extended = value;
					if (this.Extended)
					{
						// Revealing columns two and three boxes whichever of them holds a mode
						// other than NONE, starting its 10-second window now; turning Extended off
						// changes no flags.
						this.changeTimes[1] = (this.changeTimes[2] = DateTime.Now);
						this.highlightFlags[1] = (this.NavModes != null && this.NavModes[1] != NavModeEnum.NONE);
						this.highlightFlags[2] = (this.NavModes != null && this.NavModes[2] != NavModeEnum.NONE);
					}
					this.needsRedraw = true;
				}
			}
		}

		public NavModeEnum[] NavModes
		{
			get
			{
				return this.navModes;
			}
			set
			{
				bool flag = false;
				// The first assignment is accepted without any highlight; later ones are compared
				// element by element over the current array's length.
				if (this.NavModes != null)
				{
					for (int i = 0; i < this.NavModes.Length; i++)
					{
						if (this.NavModes[i] != value[i])
						{
							flag = true;
							// Only the three top-row slots carry highlight state; changes at
							// indexes 3 and 4 only trigger a redraw.
							if (i < 3)
							{
								this.changeTimes[i] = DateTime.Now;
								// A slot is boxed only when the new mode is not NONE and its
								// display string differs, so switching between two enum values
								// shown with the same text redraws without a box.
								this.highlightFlags[i] = (value[i] != NavModeEnum.NONE && NavMode.NavModeString(value[i]) != NavMode.NavModeString(this.NavModes[i]));
							}
						}
					}
				}
				else
				{
					flag = true;
				}
				// An identical array leaves both the stored reference and needsRedraw unchanged.
				if (!flag)
				{
					return;
				}
				this.navModes = value;
				this.needsRedraw = true;
			}
		}

		public NavModeDisplay(CockpitPanelBase panel)
		{
			this.panel = panel;
			base.DoubleBuffered = true;
			this.modeFont = new Font(DisplayForm.DisplayFont, 4f, GraphicsUnit.Pixel);
			this.armedFont = new Font(DisplayForm.DisplayFont, 3.5f, GraphicsUnit.Pixel);
			for (int i = 0; i < this.changeTimes.Length; i++)
			{
				this.changeTimes[i] = DateTime.Now;
				this.highlightFlags[i] = false;
			}
		}

		public void ExpireFlags()
		{
			for (int i = 0; i < this.highlightFlags.Length; i++)
			{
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
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;
			// A 50 by 8 unit grid; num is one third of the width, so the dividers sit at x 16.67
			// and 33.33 and each column is num wide.
			graphics.ScaleTransform((float)this.Width / 50f, (float)this.Height / 8f);
			graphics.Clear(Palette.gray);
			float num = 16.666666f;
			graphics.DrawLine(this.dividerPen, num, 0f, num, (float)this.Height);
			graphics.DrawLine(this.dividerPen, num * 2f, 0f, num * 2f, (float)this.Height);
			// rect is the highlight box, layoutRectangle the top-row text area 0.2 lower, and
			// layoutRectangle2 the lower-row text from y 5, each inset 0.4 from both column edges.
			RectangleF rect = new RectangleF(0.4f, 0.1f, num - 0.8f, 4f);
			RectangleF layoutRectangle = new RectangleF(0.4f, 0.3f, num - 0.8f, 4f);
			RectangleF layoutRectangle2 = new RectangleF(0.4f, 5f, num - 0.8f, 3.5f);
			// With no array yet, every string is empty and the first column counts as NONE, so
			// only the dividers and the overlay show.
			NavModeEnum navModeEnum = (this.NavModes == null) ? NavModeEnum.NONE : this.NavModes[0];
			string value = (this.NavModes == null) ? "" : NavMode.NavModeString(this.NavModes[0]);
			string value2 = (this.NavModes == null) ? "" : NavMode.NavModeString(this.NavModes[1]);
			string value3 = (this.NavModes == null) ? "" : NavMode.NavModeString(this.NavModes[2]);
			string value4 = (this.NavModes == null) ? "" : NavMode.NavModeString(this.NavModes[3]);
			string value5 = (this.NavModes == null) ? "" : NavMode.NavModeString(this.NavModes[4]);
			// The first column's text turns white only for NavModeEnum.R; every other mode is
			// green.
			bool selected = navModeEnum == NavModeEnum.R;
			graphics.DrawString(value, this.modeFont, selected ? Brushes.White : Palette.greenBrush, layoutRectangle, stringFormat);
			if (this.highlightFlags[0])
			{
				graphics.DrawRectangle(this.boxPen, rect.X, rect.Y, rect.Width, rect.Height);
			}
			if (this.Extended)
			{
				// Moves all three rectangles one column right, done once for each of the next two
				// columns.
				rect.X += num;
				layoutRectangle.X += num;
				layoutRectangle2.X += num;
				graphics.DrawString(value2, this.modeFont, Palette.greenBrush, layoutRectangle, stringFormat);
				if (this.highlightFlags[1])
				{
					graphics.DrawRectangle(this.boxPen, rect.X, rect.Y, rect.Width, rect.Height);
				}
				graphics.DrawString(value4, this.armedFont, Brushes.White, layoutRectangle2, stringFormat);
				rect.X += num;
				layoutRectangle.X += num;
				layoutRectangle2.X += num;
				graphics.DrawString(value3, this.modeFont, Palette.greenBrush, layoutRectangle, stringFormat);
				if (this.highlightFlags[2])
				{
					graphics.DrawRectangle(this.boxPen, rect.X, rect.Y, rect.Width, rect.Height);
				}
				graphics.DrawString(value5, this.armedFont, Brushes.White, layoutRectangle2, stringFormat);
			}
			this.DrawOverlay(graphics, this.panel.GetOverlayState());
		}
	}
}
