/*
 * Draws a column of text labels in a fixed design coordinate space that is scaled to the control's
 * current size. The labels and their Y positions arrive as parallel arrays, either in the
 * constructor or later through SetLabels. "N1" and "N2" are split into two parts so the digit sits
 * lower than the letter. "FF" becomes "FUEL USED" once SetFuelUsed(true) has been called. The
 * panel's overlay is drawn last, on top of the labels.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Gauges
{
	internal sealed class LabelStrip : DisplayBase
	{
		/// <summary>
		/// Entry i is drawn at Y labelPositions[i], so labelPositions needs at least as many
		/// entries as labels or painting throws.
		/// </summary>
		private string[] labels;
		private float[] labelPositions;
		private float designWidth, designHeight;

		/// <summary>
		/// The size is in design units, and the ScaleTransform in OnPaint stretches it along with
		/// the control.
		/// </summary>
		private Font labelFont = new Font(DisplayForm.DisplayFont, 2.66f, GraphicsUnit.Pixel);
		private CockpitPanelBase panel;
		private bool fuelUsed;

		public LabelStrip(
			float designWidth,
			float designHeight,
			string[] labels,
			float[] labelPositions,
			CockpitPanelBase panel)
		{
			this.panel = panel;

			DoubleBuffered = true;

			this.designWidth = designWidth;
			this.designHeight = designHeight;

			SetLabels(labels, labelPositions);
		}

		public void SetLabels(
			string[] labels, 
			float[] labelPositions)
		{
			this.labels = labels;
			this.labelPositions = labelPositions;
		}

		public void SetFuelUsed(bool value)
		{
			if (fuelUsed == value)
				return;
			fuelUsed = value;
			// Only reached on a real change, so calling again with the same value raises no
			// redraw.
			needsRedraw = true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			var graphics = e.Graphics;

			DisplayForm.instance.ApplyTextQuality(graphics);

			graphics.ScaleTransform(Width / designWidth, Height / designHeight);
			graphics.Clear(Palette.tftBackground);

			var sf = new StringFormat();
			sf.Alignment = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;

			for(int i = 0; i < labels.Length; i++)
			{
				var labelRect = new RectangleF();

				float yPos = labelPositions[i];

				// The letter goes at the left middle and the rest at the bottom right of a box as
				// wide as the whole word, centred across the strip; for example, designWidth 20
				// and a measured width of 6 give xPos 7.
				if (labels[i] == "N1" || labels[i] == "N2")
				{
					var word = labels[i];
					float stringWidth = graphics.MeasureString(word, labelFont).Width;
					float xPos = designWidth / 2f - stringWidth / 2f;

					labelRect = new RectangleF(xPos, yPos, stringWidth, 4.5f);

					sf.LineAlignment = StringAlignment.Center;
					sf.Alignment = StringAlignment.Near;

					graphics.DrawString(word.Substring(0, 1), labelFont, Palette.blueBrush, labelRect, sf);

					sf.LineAlignment = StringAlignment.Far;
					sf.Alignment = StringAlignment.Far;

					graphics.DrawString(word.Substring(1), labelFont, Palette.blueBrush, labelRect, sf);
				}
				else
				{
					// Reset both alignments, because an earlier N1/N2 label may have left them as
					// Far.
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;

					labelRect = new RectangleF(0f, yPos, designWidth, 4.5f);

					string s = labels[i];
					if (s == "FF" && fuelUsed)
						s = "FUEL USED";

					graphics.DrawString(s, labelFont, Palette.blueBrush, labelRect, sf);
				}
			}

			DrawOverlay(graphics, panel.GetOverlayState());
		}
	}
}
